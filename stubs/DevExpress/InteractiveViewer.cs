/*
 * Stand-in for the DevExpress types that the interactive viewer (023) adds to the others: tab
 * controls (one page shown, no headers), a scrollable panel, a check button, a control container
 * that drops down below a bar button, a base class for bar buttons, and the spin and close-up
 * event arguments. Built on System.Windows.Forms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();

        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    /// <summary>A page: a panel that the tab control shows while it is the selected one.</summary>
    public class XtraTabPage : Panel
    {
        public PageAppearance Appearance { get; } = new PageAppearance();

        public string Text { get; set; }
    }

    public class XtraTabPageCollection : List<XtraTabPage>
    {
        private readonly XtraTabControl m_Owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            m_Owner = owner;
        }

        /// <summary>
        /// Only AddRange places pages in the control; the inherited List Add merely records the
        /// page, whereas DevExpress's TabPages.Add also adds it to the tab control.
        /// </summary>
        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage page in pages)
            {
                Add(page);
                page.Dock = DockStyle.Fill;
                // A page is shown only once SelectedTabPage is set. DevExpress selects the first
                // page added, but a control here whose SelectedTabPage stays null shows no page.
                page.Visible = page == m_Owner.SelectedTabPage;
                m_Owner.Controls.Add(page);
            }
        }
    }

    /// <summary>A tab control without headers: the selected page fills it.</summary>
    public class XtraTabControl : Panel, ISupportInitialize
    {
        private XtraTabPage m_SelectedTabPage;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
        }

        public XtraTabPageCollection TabPages { get; private set; }

        public XtraTabPage SelectedTabPage
        {
            get { return m_SelectedTabPage; }
            set
            {
                m_SelectedTabPage = value;
                foreach (XtraTabPage page in TabPages)
                {
                    page.Visible = page == value;
                }
            }
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
        }

        /// <summary>
        /// Both flags are only stored here and change no scrolling behaviour, unlike in DevExpress.
        /// </summary>
        public bool AlwaysScrollActiveControlIntoView { get; set; }

        public bool FireScrollEventOnMouseWheel { get; set; }
    }

    public enum CheckButtonStyle { Default }

    /// <summary>A button that stays pressed: each click toggles Checked.</summary>
    public class CheckButton : SimpleButton
    {
        private bool m_Checked;

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return m_Checked; }
            set
            {
                if (m_Checked == value)
                {
                    return;
                }
                m_Checked = value;
                FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }
    }

    public enum ImageLocation { Default, TopCenter, MiddleCenter, MiddleLeft, MiddleRight }

    public enum ImageAlignToText { None, LeftCenter, LeftTop, RightCenter, TopCenter }

    public class SimpleButtonImageOptions
    {
        private readonly SimpleButton m_Button;

        internal SimpleButtonImageOptions(SimpleButton button)
        {
            m_Button = button;
        }

        public Image Image
        {
            get { return m_Button.Image; }
            set { m_Button.Image = value; }
        }

        /// <summary>
        /// ImageOptions returns a new options object on every read, so a Location set here is lost
        /// and never reaches the button, unlike DevExpress, where it places the image.
        /// </summary>
        public ImageLocation Location { get; set; }
    }

    public partial class SimpleButton
    {
        /// <summary>
        /// AllowFocus, ImageLocation and ButtonStyle are stored but never applied to the button, so
        /// a false AllowFocus still lets it take focus, unlike DevExpress.
        /// </summary>
        public bool AllowFocus { get; set; } = true;

        public ImageLocation ImageLocation { get; set; }

        public SimpleButtonImageOptions ImageOptions
        {
            get { return new SimpleButtonImageOptions(this); }
        }

        public BorderStyles ButtonStyle { get; set; }
    }

    /// <summary>A text box the stand-in's masked editors would use.</summary>
    public class TextBoxMaskBox : TextBox
    {
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItemComboBox
    {
        public event EventHandler Popup;

        public event CloseUpEventHandler CloseUp;

        internal void RaisePopup(object editor)
        {
            Popup?.Invoke(editor, EventArgs.Empty);
        }

        internal void RaiseCloseUp(object editor, object value)
        {
            CloseUp?.Invoke(editor, new CloseUpEventArgs(value));
        }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>The drop-down as its Popup and CloseUp handlers see it: a list box form, where a pick
    /// is a click on the picked entry, before the close-up.</summary>
    public partial class ComboBoxEdit : DevExpress.Utils.Win.IPopupControl
    {
        private readonly DevExpress.XtraEditors.Popup.PopupListBoxForm m_PopupWindow = new DevExpress.XtraEditors.Popup.PopupListBoxForm();

        /// <summary>
        /// This form is never shown; the list the user sees is the WinForms combo box's own
        /// drop-down, unlike DevExpress, whose PopupWindow is the displayed pop-up.
        /// </summary>
        public Form PopupWindow
        {
            get { return m_PopupWindow; }
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            m_PopupWindow.ListBox.ClickItem(Items, SelectedIndex);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            // CloseUp is posted after the drop-down has closed and EditValue is already set, and
            // its arguments are then dropped, so setting Value or AcceptValue in a handler changes
            // nothing; in DevExpress those settings decide the value the editor accepts.
            BeginInvoke(new MethodInvoker(() => Properties.RaiseCloseUp(this, EditValue)));
        }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    public class PopupListBox : ListBox
    {
        public object GetViewInfo()
        {
            return new DevExpress.XtraEditors.ViewInfo.BaseListBoxViewInfo(this);
        }

        /// <summary>Lists the entries and clicks the one at the index, which is then the selected one (the
        /// handle is made first, as the items are placed only then).</summary>
        internal void ClickItem(ComboBox.ObjectCollection items, int index)
        {
            if (!IsHandleCreated)
            {
                CreateHandle();
            }
            Items.Clear();
            foreach (object item in items)
            {
                Items.Add(item);
            }
            SelectedIndex = index;
            OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, 1, index * ItemHeight + 1, 0));
        }
    }

    public class PopupListBoxForm : Form
    {
        public PopupListBox ListBox { get; } = new PopupListBox();
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseListBoxViewInfo
    {
        private readonly ListBox m_ListBox;

        public BaseListBoxViewInfo(ListBox listBox)
        {
            m_ListBox = listBox;
        }

        public class ItemInfo
        {
            public int Index { get; set; }

            public DrawItemState State { get; set; }
        }

        public ItemInfo GetItemInfoByPoint(Point point)
        {
            int index = m_ListBox.IndexFromPoint(point);
            return new ItemInfo { Index = index, State = index >= 0 && m_ListBox.GetSelected(index) ? DrawItemState.Selected : DrawItemState.None };
        }
    }
}

namespace DevExpress.Utils.Win
{
    public interface IPopupControl
    {
        Form PopupWindow { get; }
    }
}

namespace DevExpress.Utils.Paint
{
    /// <summary>Draws text, also turned by an angle.</summary>
    public class XPaint : IDisposable
    {
        public static XPaint CreateDefaultPainter()
        {
            return new XPaint();
        }

        public void DrawVString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Font font, Brush brush, Rectangle bounds, StringFormat format, int angle)
        {
            Graphics graphics = cache.Graphics;
            var state = graphics.Save();
            graphics.TranslateTransform(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
            graphics.RotateTransform(angle);
            SizeF size = graphics.MeasureString(text, font);
            graphics.DrawString(text, font, brush, -size.Width / 2, -size.Height / 2, format);
            graphics.Restore(state);
        }

        public void Dispose()
        {
        }
    }
}

namespace DevExpress.Utils
{
    public enum Locations { Default, Top, Bottom, Left, Right }

    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public enum ToolTipAnchor { Default, Object, Cursor }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; private set; }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    public partial class ToolTipController
    {
        private ToolTip m_ControlToolTip;

        /// <summary>
        /// InitialDelay and ReshowDelay are never passed to the tool tip made in SetToolTip, so it
        /// keeps the WinForms default delays, while DevExpress applies them.
        /// </summary>
        public int InitialDelay { get; set; }

        public int ReshowDelay { get; set; }

        public ToolTipLocation ToolTipLocation { get; set; }

        public void ShowHint(string toolTip, string title, ToolTipLocation location, Point screenPoint)
        {
            // Title, location and screen point are ignored and the hint goes to the one-argument
            // overload, while DevExpress shows the title and places the hint at the point.
            ShowHint(toolTip);
        }

        /// <summary>Shows the text as the control's tool tip; null removes it.</summary>
        public void SetToolTip(Control control, string toolTip)
        {
            if (m_ControlToolTip == null)
            {
                m_ControlToolTip = new ToolTip();
            }
            m_ControlToolTip.SetToolTip(control, toolTip);
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButtonImageOptions
    {
        public Image Image { get; set; }

        public bool EnableTransparency { get; set; }
    }
}

namespace DevExpress.Skins
{
    public class SkinPaddingEdges
    {
        public int Top { get; set; }

        public int Bottom { get; set; }

        public int Left { get; set; }

        public int Right { get; set; }
    }

    /// <summary>The elements of a skin that draw forms (caption, frame, buttons) and navigation panes.</summary>
    public static class FormSkins
    {
        public const string SkinFormCaption = "FormCaption";
        public const string SkinFormFrameLeft = "FormFrameLeft";
        public const string SkinFormFrameRight = "FormFrameRight";
        public const string SkinFormFrameBottom = "FormFrameBottom";
        public const string SkinFormButtonClose = "FormButtonClose";
        public const string SkinFormButtonMinimize = "FormButtonMinimize";
        public const string SkinFormButtonRestore = "FormButtonRestore";

        public static Skin GetSkin(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
        {
            return GetSkin(lookAndFeel, SkinFormCaption, SkinFormFrameLeft, SkinFormFrameRight, SkinFormFrameBottom,
                SkinFormButtonClose, SkinFormButtonMinimize, SkinFormButtonRestore);
        }

        /// <summary>The look and feel's skin, with the named elements coloured like its group panel.</summary>
        internal static Skin GetSkin(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel, params string[] elementNames)
        {
            // The shared common skin is returned and its elements are recoloured in place, which
            // changes them for every later user of that skin; DevExpress returns the form skin
            // unchanged.
            Skin skin = SkinManager.Default.Skins[SkinManager.Default.GetValidSkinName(lookAndFeel.SkinName)].CommonSkin;
            SkinElement panel = skin[CommonSkins.SkinGroupPanel];
            foreach (string name in elementNames)
            {
                SkinElement element = skin.GetElement(name);
                element.Color.BackColor = panel.Color.BackColor;
                element.Color.BackColor2 = panel.Color.BackColor2;
                element.Color.ForeColor = panel.Color.ForeColor;
                element.Border.All = panel.Border.All;
                if (name == SkinFormButtonClose || name == SkinFormButtonMinimize || name == SkinFormButtonRestore)
                {
                    ButtonGlyphs[element] = name == SkinFormButtonClose ? "x" : name == SkinFormButtonMinimize ? "_" : "+";
                }
            }
            return skin;
        }

        /// <summary>The sign the painter draws on a caption button, in place of the skin's button images.</summary>
        internal static readonly Dictionary<SkinElement, string> ButtonGlyphs = new Dictionary<SkinElement, string>();
    }

    public static class NavPaneSkins
    {
        public const string SkinGroupButton = "GroupButton";

        public static Skin GetSkin(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
        {
            return FormSkins.GetSkin(lookAndFeel, SkinGroupButton);
        }
    }

    /// <summary>Paints a skin element: its background colours over the bounds and its border.</summary>
    public class SkinElementPainter : DevExpress.Utils.Drawing.ObjectPainter
    {
        public static readonly SkinElementPainter Default = new SkinElementPainter();

        /// <summary>
        /// Elements are painted as a vertical gradient with BackColor2 at the top, plus a framed
        /// text sign for caption buttons, and never with the skin's images, which DevExpress draws.
        /// </summary>
        public override void DrawObject(DevExpress.Utils.Drawing.ObjectInfoArgs e)
        {
            var info = e as SkinElementInfo;
            if (info == null || info.Element == null || e.Bounds.Width <= 0 || e.Bounds.Height <= 0)
            {
                return;
            }
            Graphics graphics = e.Cache.Graphics;
            using (var brush = new System.Drawing.Drawing2D.LinearGradientBrush(e.Bounds, info.Element.Color.BackColor2, info.Element.Color.BackColor, 90f))
            {
                graphics.FillRectangle(brush, e.Bounds);
            }
            string glyph;
            if (FormSkins.ButtonGlyphs.TryGetValue(info.Element, out glyph))
            {
                Rectangle box = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
                Color color = info.Element.Color.ForeColor.IsEmpty ? SystemColors.ControlText : info.Element.Color.ForeColor;
                using (var pen = new Pen(color))
                using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                using (var brush = new SolidBrush(color))
                {
                    graphics.DrawRectangle(pen, box);
                    graphics.DrawString(glyph, SystemFonts.DefaultFont, brush, box, format);
                }
            }
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonPageGroupState { Auto, Expanded, Collapsed }

    public interface ISupportRibbonKeyTip
    {
        string ItemKeyTip { get; }

        string ItemCaption { get; }
    }

    public class DropDownButtonKeyTipItem : ISupportRibbonKeyTip
    {
        public DropDownButtonKeyTipItem(BarItemLink buttonLink, string keyTip)
        {
            ButtonLink = buttonLink;
            ItemKeyTip = keyTip;
        }

        public BarItemLink ButtonLink { get; private set; }

        public string ItemKeyTip { get; private set; }

        public string ItemCaption
        {
            get { return ButtonLink.Item.Caption; }
        }
    }

    /// <summary>Key tips over the ribbon's items; the stand-in does not show them.</summary>
    public class RibbonKeyTipManager
    {
        public bool Show { get; private set; }

        public string FilterString { get; private set; } = string.Empty;

        public List<ISupportRibbonKeyTip> Items { get; } = new List<ISupportRibbonKeyTip>();

        public void HideKeyTips()
        {
            Show = false;
            FilterString = string.Empty;
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    public class SpinEventArgs : HandledEventArgs
    {
        public SpinEventArgs(bool isSpinUp)
        {
            IsSpinUp = isSpinUp;
        }

        public bool IsSpinUp { get; private set; }
    }

    public enum PopupCloseMode { Normal, Cancel, Immediate }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value)
        {
            Value = value;
            AcceptValue = true;
        }

        public object Value { get; set; }

        public bool AcceptValue { get; set; }

        public PopupCloseMode CloseMode { get; set; }
    }
}

namespace DevExpress.XtraBars
{
    /// <summary>
    /// A panel whose controls drop down below a bar button (the button's DropDownControl); it is
    /// shown in a drop-down host and hidden again by HidePopup or a click outside.
    /// </summary>
    public class PopupControlContainer : PanelControl
    {
        private readonly ContainerPopup m_Popup;

        public PopupControlContainer()
        {
            m_Popup = new ContainerPopup(this);
            Visible = false;
        }

        public PopupControlContainer(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public event EventHandler Popup
        {
            add { m_Popup.Popup += value; }
            remove { m_Popup.Popup -= value; }
        }

        public event EventHandler CloseUp
        {
            add { m_Popup.CloseUp += value; }
            remove { m_Popup.CloseUp -= value; }
        }

        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; set; }

        public BarManager Manager { get; set; }

        public void ShowPopup(Point screenPoint)
        {
            m_Popup.ShowPopup(screenPoint);
        }

        public void HidePopup()
        {
            m_Popup.HidePopup();
        }

        public static implicit operator PopupControl(PopupControlContainer container)
        {
            return container == null ? null : container.m_Popup;
        }

        private class ContainerPopup : PopupControl
        {
            private readonly PopupControlContainer m_Container;
            private ToolStripDropDown m_DropDown;

            public ContainerPopup(PopupControlContainer container)
            {
                m_Container = container;
            }

            public override void ShowPopup(Point screenPoint)
            {
                if (m_DropDown == null)
                {
                    if (m_Container.Parent != null)
                    {
                        m_Container.Parent.Controls.Remove(m_Container);
                    }
                    m_Container.Visible = true;
                    var host = new ToolStripControlHost(m_Container) { AutoSize = false, Size = m_Container.Size, Margin = Padding.Empty, Padding = Padding.Empty };
                    m_DropDown = new ToolStripDropDown { Padding = Padding.Empty };
                    m_DropDown.Items.Add(host);
                    m_DropDown.Closed += (s, e) => RaiseCloseUp();
                }
                RaisePopup();
                ((ToolStripControlHost)m_DropDown.Items[0]).Size = m_Container.Size;
                m_DropDown.Show(screenPoint);
            }

            public void HidePopup()
            {
                if (m_DropDown != null)
                {
                    m_DropDown.Close();
                }
            }
        }
    }

    /// <summary>The bar items that are buttons (normal or check).</summary>
    public class BarBaseButtonItem : BarItem
    {
    }
}
