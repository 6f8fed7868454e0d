/*
 * Stand-in for DevExpress.XtraBars.Ribbon on System.Windows.Forms. A RibbonControl shows its
 * pages as tabs, each group as a labelled strip of buttons, and its quick access toolbar above;
 * a RibbonStatusBar shows its links in a strip at the bottom. Clicking a shown link raises the
 * item's ItemClick and the ribbon's ItemClick (double-clicking a button or static item its
 * ItemDoubleClick); clicking the minus or plus button beside a zoom track bar raises its
 * repository item's ButtonClick. A drop-down button's arrow opens its drop-down control; an item's
 * shortcut, pressed in its RibbonForm, clicks the item. A bar editor does not take part in the
 * form's ValidateChildren.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>Builds the WinForms control that shows one item link, and keeps it in step with the item.</summary>
    internal static class LinkControls
    {
        public static Control Create(BarItemLink link, Action<BarItem, BarItemLink> onClick)
        {
            BarItem item = link.Item;
            Control control;
            var edit = item as BarEditItem;
            if (edit != null)
            {
                control = CreateEditor(edit);
                // A bar item's editor is no child of the form: the form's ValidateChildren (Mono's close) passes it by.
                control.CausesValidation = false;
            }
            else if (item is BarStaticItem)
            {
                control = new Label { AutoSize = true, Padding = new Padding(2, 6, 2, 0) };
                control.DoubleClick += (s, e) => item.DoubleClick(link);
            }
            else if (item is BarButtonItem && ((BarButtonItem)item).CanDown)
            {
                var check = new CheckBox { Appearance = Appearance.Button, AutoSize = true, AutoCheck = false };
                check.Click += (s, e) => ClickOrDropDown(check, item, link, onClick, false);
                control = check;
            }
            else
            {
                var button = new Button { AutoSize = true, FlatStyle = FlatStyle.Flat };
                button.FlatAppearance.BorderSize = 0;
                int pressedX = -1;
                button.MouseDown += (s, e) => pressedX = e.X;
                button.Click += (s, e) =>
                {
                    bool onArrow = HasArrow(item) && pressedX >= button.Width - ArrowWidth;
                    pressedX = -1;
                    ClickOrDropDown(button, item, link, onClick, onArrow);
                };
                button.Paint += (s, e) =>
                {
                    if (HasArrow(item))
                    {
                        int x = button.Width - ArrowWidth / 2, y = button.Height / 2;
                        e.Graphics.FillPolygon(Brushes.Black, new[] { new Point(x - 3, y - 1), new Point(x + 4, y - 1), new Point(x, y + 3) });
                    }
                };
                button.DoubleClick += (s, e) => item.DoubleClick(link);
                control = button;
            }
            control.Name = item.Name;
            control.Tag = link;
            link.Control = control;
            control.MouseUp += (s, e) =>
            {
                RibbonControl ribbon = FindRibbon(control);
                if (e.Button == MouseButtons.Right && ribbon != null)
                {
                    ribbon.ShowItemCustomizationMenu(link, control.PointToScreen(e.Location));
                }
            };
            control.Margin = new Padding(link.BeginGroup ? 8 : 1, 1, 1, 1);
            EventHandler update = (s, e) => Update(control, item);
            item.Changed += update;
            control.Disposed += (s, e) => item.Changed -= update;
            Update(control, item);
            return control;
        }

        private const int ArrowWidth = 14;

        /// <summary>A drop-down button that is not all drop-down: its arrow, at its right, opens the drop-down.</summary>
        private static bool HasArrow(BarItem item)
        {
            var button = item as BarButtonItem;
            return button != null && button.ButtonStyle == BarButtonStyle.DropDown && !button.ActAsDropDown && button.DropDownControl != null;
        }

        /// <summary>A click on an item: a sub menu, a drop-down button or a drop-down button's arrow opens its menu below
        /// the control, other items raise ItemClick; a check drop-down button that is now down opens its menu too.</summary>
        private static void ClickOrDropDown(Control control, BarItem item, BarItemLink link, Action<BarItem, BarItemLink> onClick, bool onArrow)
        {
            Point below = control.PointToScreen(new Point(0, control.Height));
            var subItem = item as BarSubItem;
            var button = item as BarButtonItem;
            if (subItem != null)
            {
                PopupMenu.Show(subItem.ItemLinks, below, null);
            }
            else if (button != null && button.DropDownControl != null && item.Enabled && (button.ActAsDropDown || onArrow))
            {
                button.DropDownControl.ShowPopup(below);
            }
            else
            {
                onClick(item, link);
                if (button != null && button.DropDownControl != null && button.ButtonStyle == BarButtonStyle.CheckDropDown && button.Down)
                {
                    button.DropDownControl.ShowPopup(below);
                }
            }
        }

        private static RibbonControl FindRibbon(Control control)
        {
            for (Control parent = control.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is RibbonControl)
                {
                    return (RibbonControl)parent;
                }
            }
            return null;
        }

        private static void Update(Control control, BarItem item)
        {
            if (control.IsDisposed)
            {
                return;
            }
            if (control.InvokeRequired)
            {
                control.BeginInvoke(new Action(() => Update(control, item)));
                return;
            }
            if (!(item is BarEditItem))
            {
                control.Text = item.Caption;
            }
            control.Enabled = item.Enabled;
            control.Visible = item.Visibility != BarItemVisibility.Never && item.Visibility != BarItemVisibility.OnlyInCustomizing;
            var buttonBase = control as ButtonBase;
            if (buttonBase != null)
            {
                buttonBase.Image = item.Glyph;
                buttonBase.TextImageRelation = TextImageRelation.ImageBeforeText;
                buttonBase.Padding = new Padding(0, 0, HasArrow(item) ? ArrowWidth : 0, 0);
            }
            var check = control as CheckBox;
            if (check != null)
            {
                check.Checked = ((BarButtonItem)item).Down;
            }
            var edit = item as BarEditItem;
            if (edit != null)
            {
                SetEditorValue(control, edit.EditValue);
            }
        }

        private static Control CreateEditor(BarEditItem item)
        {
            RepositoryItem repository = item.Edit;
            int width = item.Width > 0 ? item.Width : 100;
            var trackRepository = repository as RepositoryItemTrackBar;
            if (trackRepository != null)
            {
                var track = new TrackBar { Width = width, AutoSize = false, Height = 24, TickStyle = TickStyle.None };
                track.Minimum = trackRepository.Minimum;
                track.Maximum = Math.Max(trackRepository.Minimum, trackRepository.Maximum);
                track.ValueChanged += (s, e) => Edit(item, track.Value);
                track.MouseUp += (s, e) => repository.RaiseMouseUp(track, e);
                var zoomRepository = repository as RepositoryItemZoomTrackBar;
                if (zoomRepository == null)
                {
                    return track;
                }
                var zoom = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = Padding.Empty };
                zoom.Controls.Add(CreateZoomButton(zoomRepository, track, ButtonPredefines.Minus, "-"));
                zoom.Controls.Add(track);
                zoom.Controls.Add(CreateZoomButton(zoomRepository, track, ButtonPredefines.Plus, "+"));
                return zoom;
            }
            var comboRepository = repository as RepositoryItemComboBox;
            if (comboRepository != null)
            {
                ComboBoxEdit combo = repository is RepositoryItemImageComboBox ? new ImageComboBoxEdit() : new ComboBoxEdit();
                combo.Width = width;
                combo.SetProperties(comboRepository);
                combo.SelectedIndexChanged += (s, e) => Edit(item, combo.EditValue);
                combo.TextCommitted += (s, e) => Edit(item, combo.Text);
                return combo;
            }
            if (repository is RepositoryItemSpinEdit)
            {
                // DevExpress's spin editor keeps to its repository item's MinValue and MaxValue,
                // with no limit when both are zero, and steps by its Increment. This stub ignores
                // all of these: the box always spans the whole int range and uses the
                // NumericUpDown defaults of a step of one and no decimal places.
                var spin = new NumericUpDown { Width = width, Minimum = int.MinValue, Maximum = int.MaxValue };
                spin.ValueChanged += (s, e) => Edit(item, spin.Value);
                return spin;
            }
            // A repository MaxLength of zero or less, or no text repository at all, gives 32767
            // characters, which is the TextBox default. In DevExpress a MaxLength of zero means no
            // limit, so longer input that DevExpress would accept is cut off here.
            var text = new TextBox { Width = width, MaxLength = (repository as RepositoryItemTextEdit)?.MaxLength > 0 ? ((RepositoryItemTextEdit)repository).MaxLength : 32767 };
            text.TextChanged += (s, e) => Edit(item, text.Text);
            if (repository != null)
            {
                text.KeyDown += (s, e) => repository.RaiseKeyDown(text, e);
            }
            return text;
        }

        /// <summary>A button beside a zoom track bar; a click on it raises the repository item's ButtonClick.</summary>
        private static Button CreateZoomButton(RepositoryItemZoomTrackBar repository, TrackBar track, ButtonPredefines kind, string text)
        {
            var editorButton = new EditorButton(kind);
            var button = new Button { Text = text, Width = 24, Height = 24, FlatStyle = FlatStyle.Flat };
            button.FlatAppearance.BorderSize = 0;
            // The minus and plus buttons here only raise ButtonClick and never move the track bar.
            // In DevExpress the zoom track bar's own buttons also step its value, so a handler
            // written for DevExpress that expects the value to change finds it unchanged here.
            button.Click += (s, e) => repository.RaiseButtonClick(track, editorButton);
            return button;
        }

        /// <summary>An edit made in a shown editor: the repository item may cancel it, then the value is taken.</summary>
        private static void Edit(BarEditItem item, object value)
        {
            if (Equals(item.EditValue, value))
            {
                return;
            }
            if (item.Edit != null && !item.Edit.RaiseEditValueChanging(new ChangingEventArgs(item.EditValue, value)))
            {
                return;
            }
            item.EditValue = value;
            item.Edit?.RaiseEditValueChanged(item);
        }

        private static void SetEditorValue(Control control, object value)
        {
            var track = control as TrackBar;
            // A zoom track bar sits in a panel between its minus and plus buttons.
            foreach (Control child in control.Controls)
            {
                track = track ?? child as TrackBar;
            }
            if (track != null && value != null)
            {
                int v = Convert.ToInt32(value);
                track.Value = Math.Max(track.Minimum, Math.Min(track.Maximum, v));
            }
            var combo = control as ComboBoxEdit;
            if (combo != null)
            {
                combo.EditValue = value;
            }
            var spin = control as NumericUpDown;
            if (spin != null && value != null)
            {
                spin.Value = Convert.ToDecimal(value);
            }
            var text = control as TextBox;
            if (text != null && text.Text != Convert.ToString(value))
            {
                text.Text = Convert.ToString(value);
            }
        }

        /// <summary>Fills a panel with one control per link, left to right.</summary>
        public static void Fill(Control panel, BarItemLinkCollection links, Action<BarItem, BarItemLink> onClick)
        {
            panel.SuspendLayout();
            foreach (Control old in new ArrayList(panel.Controls))
            {
                old.Dispose();
            }
            panel.Controls.Clear();
            foreach (BarItemLink link in links)
            {
                panel.Controls.Add(Create(link, onClick));
            }
            panel.ResumeLayout();
        }
    }

    public class RibbonPageGroup : Component
    {
        private readonly BarItemLinkCollection m_ItemLinks = new BarItemLinkCollection();

        public string Name { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// The key tip is only stored in this stub. No key tips appear when Alt is pressed, as they
        /// do in DevExpress's ribbon. The same holds for the page's and the application button's
        /// key tips.
        /// </summary>
        public string KeyTip { get; set; }

        public DevExpress.Utils.DefaultBoolean CaptionButtonVisible { get; set; }

        public bool AllowTextClipping { get; set; }

        public bool Visible { get; set; } = true;

        public BarItemLinkCollection ItemLinks
        {
            get { return m_ItemLinks; }
        }

        public RibbonPageGroupState State { get; set; }

    }

    public class RibbonPageGroupCollection : List<RibbonPageGroup>
    {
    }

    public class RibbonPage : Component
    {
        private readonly RibbonPageGroupCollection m_Groups = new RibbonPageGroupCollection();

        public string Name { get; set; }

        public string Text { get; set; }

        public string KeyTip { get; set; }

        public bool Visible { get; set; } = true;

        public RibbonPageGroupCollection Groups
        {
            get { return m_Groups; }
        }

        public RibbonControl Ribbon { get; internal set; }

        public int PageIndex
        {
            get { return Ribbon == null ? -1 : Ribbon.Pages.IndexOf(this); }
        }
    }

    public class RibbonPageCollection : List<RibbonPage>
    {
        private readonly RibbonControl m_Owner;

        internal RibbonPageCollection(RibbonControl owner)
        {
            m_Owner = owner;
        }

        public new void Add(RibbonPage page)
        {
            page.Ribbon = m_Owner;
            base.Add(page);
        }

        public new void AddRange(IEnumerable<RibbonPage> pages)
        {
            foreach (RibbonPage page in pages)
            {
                Add(page);
            }
        }

        public RibbonPage this[string text]
        {
            get { return Find(p => p.Text == text || p.Name == text); }
        }
    }

    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly BarManager m_Manager = new BarManager();
        private readonly RibbonPageCollection m_Pages;
        private readonly TabControl m_Tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel m_Toolbar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28, WrapContents = false };
        private RibbonPage m_SelectedPage;
        private bool m_Minimized;
        private int m_InitCount;

        public event ItemClickEventHandler ItemClick;

        public event EventHandler SelectedPageChanged;

        public event EventHandler MinimizedChanged;

        public RibbonControl()
        {
            m_Pages = new RibbonPageCollection(this);
            Dock = DockStyle.Top;
            Height = 140;
            Controls.Add(m_Tabs);
            Controls.Add(m_Toolbar);
            m_Manager.ItemClick += (s, e) => ItemClick?.Invoke(this, e);
            m_Tabs.SelectedIndexChanged += (s, e) =>
            {
                var page = m_Tabs.SelectedTab == null ? null : (RibbonPage)m_Tabs.SelectedTab.Tag;
                if (page != m_SelectedPage)
                {
                    m_SelectedPage = page;
                    SelectedPageChanged?.Invoke(this, EventArgs.Empty);
                }
            };
            QuickToolbarItemLinks.Changed += (s, e) => BuildToolbar();
            PageHeaderItemLinks.Changed += (s, e) => BuildToolbar();
        }

        public BarManager Manager
        {
            get { return m_Manager; }
        }

        public BarItems Items
        {
            get { return m_Manager.Items; }
        }

        public RibbonPageCollection Pages
        {
            get { return m_Pages; }
        }

        public List<BarManagerCategory> Categories { get; } = new List<BarManagerCategory>();

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        /// <summary>The ribbon's own items: the minimize button and the search box.</summary>
        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem { Name = "ExpandCollapseItem", Caption = "^" };

        public BarEditItem SearchEditItem { get; } = new BarEditItem { Name = "SearchEditItem", Visibility = BarItemVisibility.Never };

        public RibbonQuickAccessToolbar Toolbar
        {
            get { return m_QuickAccessToolbar ?? (m_QuickAccessToolbar = new RibbonQuickAccessToolbar(QuickToolbarItemLinks)); }
        }

        private RibbonQuickAccessToolbar m_QuickAccessToolbar;

        private RibbonQuickAccessToolbarLocation m_ToolbarLocation;

        /// <summary>Where the quick access toolbar is shown: above the pages (by default), below them, or not at all.</summary>
        public RibbonQuickAccessToolbarLocation ToolbarLocation
        {
            get { return m_ToolbarLocation; }
            set
            {
                m_ToolbarLocation = value;
                m_Toolbar.Dock = value == RibbonQuickAccessToolbarLocation.Below ? DockStyle.Bottom : DockStyle.Top;
                m_Toolbar.Visible = value != RibbonQuickAccessToolbarLocation.Hidden;
            }
        }

        /// <summary>
        /// The tooltip controller, the transparent editor settings and the animation lengths below
        /// are only stored. Nothing in this stub reads them, whereas DevExpress's ribbon shows
        /// hints and draws and animates by them.
        /// </summary>
        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }

        public DevExpress.Utils.DefaultBoolean TransparentEditorsMode { get; set; }

        public ApplicationButtonImageOptions ApplicationButtonImageOptions { get; } = new ApplicationButtonImageOptions();

        public string ApplicationButtonKeyTip { get; set; }

        public int ApplicationButtonAnimationLength { get; set; }

        public int GalleryAnimationLength { get; set; }

        public int GroupAnimationLength { get; set; }

        public int ItemAnimationLength { get; set; }

        public int PageAnimationLength { get; set; }

        public BarItemLinkCollection QuickToolbarItemLinks { get; } = new BarItemLinkCollection();

        public BarItemLinkCollection PageHeaderItemLinks { get; } = new BarItemLinkCollection();

        public RibbonStatusBar StatusBar { get; set; }

        private PopupMenu m_ApplicationMenu;
        private Button m_ApplicationButton = new Button { Visible = false };

        /// <summary>The menu behind the application button, shown at the start of the quick access toolbar.</summary>
        public object ApplicationButtonDropDownControl
        {
            get { return m_ApplicationMenu; }
            set
            {
                m_ApplicationMenu = value as PopupMenu;
                m_ApplicationButton.Visible = m_ApplicationMenu != null;
            }
        }

        /// <summary>What lies under a point given in the ribbon's client coordinates.</summary>
        public ViewInfo.RibbonHitInfo CalcHitInfo(Point point)
        {
            // Only two hits are reported: the application button while it is visible, then the
            // first link of any item in Items whose screen bounds hold the point. Everything else,
            // page tabs included, comes back as None, so RibbonHitTest.PageHeader is never
            // returned here, unlike DevExpress.
            var hitInfo = new ViewInfo.RibbonHitInfo();
            Point screen = PointToScreen(point);
            if (m_ApplicationButton.Visible && m_ApplicationButton.RectangleToScreen(m_ApplicationButton.ClientRectangle).Contains(screen))
            {
                hitInfo.HitTest = ViewInfo.RibbonHitTest.ApplicationButton;
                return hitInfo;
            }
            foreach (BarItem item in Items)
            {
                foreach (BarItemLink link in item.Links)
                {
                    if (link.ScreenBounds.Contains(screen))
                    {
                        hitInfo.HitTest = ViewInfo.RibbonHitTest.Item;
                        hitInfo.Item = link;
                        return hitInfo;
                    }
                }
            }
            return hitInfo;
        }

        /// <summary>
        /// The menu of a right click on an item: add it to or remove it from the quick access toolbar, and
        /// show that toolbar above or below the ribbon. The owner may change the menu first.
        /// </summary>
        internal void ShowItemCustomizationMenu(BarItemLink link, Point screenPoint)
        {
            var add = new BarButtonItem { Caption = "Add to Quick Access Toolbar" };
            var remove = new BarButtonItem { Caption = "Remove from Quick Access Toolbar" };
            var place = new BarButtonItem { Caption = ToolbarLocation == RibbonQuickAccessToolbarLocation.Below ? "Show Quick Access Toolbar Above the Ribbon" : "Show Quick Access Toolbar Below the Ribbon" };
            bool inToolbar = false;
            foreach (BarItemLink qatLink in QuickToolbarItemLinks)
            {
                inToolbar |= qatLink.Item == link.Item;
            }
            add.Enabled = !inToolbar;
            remove.Enabled = inToolbar;
            add.ItemClick += (s, e) => QuickToolbarItemLinks.Add(link.Item);
            remove.ItemClick += (s, e) =>
            {
                foreach (BarItemLink qatLink in QuickToolbarItemLinks)
                {
                    if (qatLink.Item == link.Item)
                    {
                        QuickToolbarItemLinks.Remove(qatLink);
                        break;
                    }
                }
            };
            place.ItemClick += (s, e) => ToolbarLocation = ToolbarLocation == RibbonQuickAccessToolbarLocation.Below ? RibbonQuickAccessToolbarLocation.Above : RibbonQuickAccessToolbarLocation.Below;
            var menu = new PopupMenu(new Container()) { Ribbon = this };
            menu.ItemLinks.Add(add);
            menu.ItemLinks.Add(remove);
            menu.ItemLinks.Add(place, true);
            var args = new RibbonCustomizationMenuEventArgs(menu, new ViewInfo.RibbonHitInfo { HitTest = ViewInfo.RibbonHitTest.Item, Item = link });
            ShowCustomizationMenu?.Invoke(this, args);
            add.Enabled &= !inToolbar;
            remove.Enabled &= inToolbar;
            menu.ShowPopup(screenPoint);
        }

        public bool TransparentEditors { get; set; }

        public event RibbonCustomizationMenuEventHandler ShowCustomizationMenu;

        public int MaxItemId { get; set; }

        public RibbonPage SelectedPage
        {
            get { return m_SelectedPage; }
            set
            {
                foreach (TabPage tab in m_Tabs.TabPages)
                {
                    if (tab.Tag == value)
                    {
                        m_Tabs.SelectedTab = tab;
                    }
                }
                if (m_SelectedPage != value)
                {
                    m_SelectedPage = value;
                    SelectedPageChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool Minimized
        {
            get { return m_Minimized; }
            set
            {
                if (m_Minimized == value)
                {
                    return;
                }
                m_Minimized = value;
                Height = value ? 56 : 140;
                MinimizedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void BeginInit()
        {
            m_InitCount++;
        }

        public void EndInit()
        {
            if (--m_InitCount <= 0)
            {
                m_InitCount = 0;
                Rebuild();
            }
        }

        private void OnLinkClick(BarItem item, BarItemLink link)
        {
            if (item.Manager == null)
            {
                item.Manager = m_Manager;
            }
            item.Click(link);
        }

        private void BuildToolbar()
        {
            var links = new BarItemLinkCollection();
            foreach (BarItemLink link in QuickToolbarItemLinks)
            {
                ((IList)links).Add(link);
            }
            foreach (BarItemLink link in PageHeaderItemLinks)
            {
                ((IList)links).Add(link);
            }
            LinkControls.Fill(m_Toolbar, links, OnLinkClick);
            m_ApplicationButton = new Button { Text = "File", AutoSize = true, FlatStyle = FlatStyle.Flat, Visible = m_ApplicationMenu != null, Image = ApplicationButtonImageOptions.Image, TextImageRelation = TextImageRelation.ImageBeforeText };
            m_ApplicationButton.Click += (s, e) => m_ApplicationMenu?.ShowPopup(m_ApplicationButton.PointToScreen(new Point(0, m_ApplicationButton.Height)));
            m_Toolbar.Controls.Add(m_ApplicationButton);
            m_Toolbar.Controls.SetChildIndex(m_ApplicationButton, 0);
        }

        /// <summary>Makes a tab per visible page and a captioned strip of link controls per group.</summary>
        public void Rebuild()
        {
            // Pages, groups and their links are turned into controls only here. Changes to them
            // after the last Rebuild show on screen only after the next Rebuild, EndInit or handle
            // creation: new pages, new groups, new group links, and new captions or visibility on
            // pages or groups. The two exceptions are the item-level properties that LinkControls
            // keeps in step through Changed. DevExpress's ribbon updates itself instead.
            foreach (BarItem item in Items)
            {
                item.Manager = m_Manager;
            }
            m_Tabs.SuspendLayout();
            m_Tabs.TabPages.Clear();
            foreach (RibbonPage page in m_Pages)
            {
                if (!page.Visible)
                {
                    continue;
                }
                var tab = new TabPage(page.Text) { Name = page.Name, Tag = page };
                var groups = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
                foreach (RibbonPageGroup group in page.Groups)
                {
                    var box = new GroupBox { Text = group.Text, Name = group.Name, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Visible = group.Visible };
                    var strip = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, MaximumSize = new Size(0, 80), FlowDirection = FlowDirection.TopDown };
                    LinkControls.Fill(strip, group.ItemLinks, OnLinkClick);
                    box.Controls.Add(strip);
                    groups.Controls.Add(box);
                }
                tab.Controls.Add(groups);
                m_Tabs.TabPages.Add(tab);
                if (page == m_SelectedPage)
                {
                    m_Tabs.SelectedTab = tab;
                }
            }
            if (m_SelectedPage == null && m_Tabs.TabPages.Count > 0)
            {
                m_SelectedPage = (RibbonPage)m_Tabs.TabPages[0].Tag;
            }
            m_Tabs.ResumeLayout();
            BuildToolbar();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        public RibbonKeyTipManager KeyTipManager { get; } = new RibbonKeyTipManager();

        public RibbonPageGroup GetGroupByName(string name)

        {

            foreach (RibbonPage page in Pages)

            {

                foreach (RibbonPageGroup group in page.Groups)

                {

                    if (group.Name == name)

                    {

                        return group;

                    }

                }

            }

            return null;

        }

    }

    public class RibbonStatusBar : Control
    {
        private readonly BarItemLinkCollection m_ItemLinks = new BarItemLinkCollection();
        private readonly FlowLayoutPanel m_Left = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        private readonly FlowLayoutPanel m_Right = new FlowLayoutPanel { Dock = DockStyle.Right, WrapContents = false, AutoSize = true, FlowDirection = FlowDirection.LeftToRight };
        private RibbonControl m_Ribbon;

        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 30;
            Controls.Add(m_Left);
            Controls.Add(m_Right);
            m_ItemLinks.Changed += (s, e) => { if (IsHandleCreated) Rebuild(); };
        }

        public BarItemLinkCollection ItemLinks
        {
            get { return m_ItemLinks; }
        }

        public RibbonControl Ribbon
        {
            get { return m_Ribbon; }
            set
            {
                m_Ribbon = value;
                if (value != null)
                {
                    value.StatusBar = this;
                }
            }
        }

        private void OnLinkClick(BarItem item, BarItemLink link)
        {
            if (item.Manager == null && m_Ribbon != null)
            {
                item.Manager = m_Ribbon.Manager;
            }
            item.Click(link);
        }

        /// <summary>Shows the links in order: right-aligned items at the right, the others at the left.</summary>
        public void Rebuild()
        {
            var left = new BarItemLinkCollection();
            var right = new BarItemLinkCollection();
            foreach (BarItemLink link in m_ItemLinks)
            {
                ((IList)(link.Item.Alignment == BarItemLinkAlignment.Right ? right : left)).Add(link);
            }
            LinkControls.Fill(m_Left, left, OnLinkClick);
            LinkControls.Fill(m_Right, right, OnLinkClick);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }
    }

    public class GalleryItem
    {
        public string Caption { get; set; }

        public string Description { get; set; }

        public string Hint { get; set; }

        public Image Image { get; set; }

        public Image HoverImage { get; set; }

        public GalleryItemImageOptions ImageOptions
        {
            get { return new GalleryItemImageOptions(this); }
        }

        public object Tag { get; set; }

        public bool Checked { get; set; }
    }

    public class GalleryItemCollection : List<GalleryItem>
    {
    }

    public class GalleryItemGroup
    {
        public string Caption { get; set; }

        public GalleryItemCollection Items { get; } = new GalleryItemCollection();
    }

    public class GalleryItemGroupCollection : List<GalleryItemGroup>
    {
    }

    public class RibbonGallery
    {
        public GalleryItemGroupCollection Groups { get; } = new GalleryItemGroupCollection();

        public List<GalleryItem> GetAllItems()
        {
            var items = new List<GalleryItem>();
            foreach (GalleryItemGroup group in Groups)
            {
                items.AddRange(group.Items);
            }
            return items;
        }
    }

    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }

        public RibbonStatusBar StatusBar { get; set; }

        /// <summary>A key pressed in the form clicks the ribbon item whose shortcut it is, when the item is enabled and
        /// visible; a text, combo or spin editor with the focus keeps its keys.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            Control focused = Control.FromHandle(msg.HWnd);
            bool editing = focused is TextBoxBase || focused is ComboBox || focused is UpDownBase;
            foreach (BarItem item in Ribbon != null && !editing ? (IEnumerable)Ribbon.Items : new BarItem[0])
            {
                if (item.ItemShortcut != null && item.ItemShortcut.IsExist && item.ItemShortcut.Key == keyData
                    && item.Enabled && item.Visibility == BarItemVisibility.Always)
                {
                    item.PerformClick();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public enum CheckDrawMode { Default, Gallery, ImageAndText }

    public enum ShowScrollBar { Auto, Show, Hide }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    using DevExpress.Skins;

    public interface IRibbonItem
    {
    }

    public enum RibbonHitTest { None, ApplicationButton, Item, PageHeader }

    /// <summary>What lies under a point of the ribbon: the application button, an item link or nothing.</summary>
    public class RibbonHitInfo
    {
        public RibbonHitTest HitTest { get; set; }

        public BarItemLink Item { get; set; }

        public bool InItem
        {
            get { return Item != null; }
        }
    }

    public class BaseRibbonViewInfo
    {
    }

    /// <summary>How a drop-down button of the ribbon is drawn; the image index picks its state.</summary>
    public class RibbonDropDownItemViewInfo
    {
        public RibbonDropDownItemViewInfo(BaseRibbonViewInfo viewInfo, IRibbonItem item)
        {
            Item = item;
        }

        public IRibbonItem Item { get; private set; }

        protected virtual int CalcImageIndex(SkinElementInfo info)
        {
            return info == null ? 0 : Math.Max(0, info.ImageIndex);
        }
    }
}
