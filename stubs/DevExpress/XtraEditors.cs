/*
 * Stand-in for DevExpress.XtraEditors (forms, labels, buttons, panels and editors), each built on
 * the System.Windows.Forms control that does the same job. An editor's settings live in its
 * repository item (Properties), found by EditorTypeName in EditorRegistrationInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, Horizontal, Vertical }

    public enum DefaultRibbonControlStyle { Default, Office2019, OfficeUniversal }

    /// <summary>Application-wide editor settings; the stand-in keeps them.</summary>
    public static class WindowsFormsSettings
    {
        public static DefaultRibbonControlStyle DefaultRibbonStyle { get; set; }
    }

    public enum HighlightStyle { Default, Standard, Skinned }

    public class XtraForm : Form
    {
        private readonly UserLookAndFeel m_LookAndFeel = new UserLookAndFeel();

        /// <summary>
        /// The icon options are only kept: Form.Icon and ShowIcon never read them here, whereas an
        /// XtraForm applies IconOptions to its title bar.
        /// </summary>
        public FormIconOptions IconOptions { get; } = new FormIconOptions();

        public UserLookAndFeel LookAndFeel
        {
            get { return m_LookAndFeel; }
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class XtraUserControl : UserControl
    {
        private readonly UserLookAndFeel m_LookAndFeel = new UserLookAndFeel();

        public UserLookAndFeel LookAndFeel
        {
            get { return m_LookAndFeel; }
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>The base of the suite's controls: a super tip.</summary>
    public class BaseControl : Control
    {
        public SuperToolTip SuperTip { get; set; }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }

        /// <summary>
        /// Only kept; AutoSize alone decides sizing in this stub, unlike DevExpress, where this
        /// property chooses how the label sizes itself.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode { get; set; }

        /// <summary>
        /// Only kept; the text is drawn as plain text, so tags show literally, unlike DevExpress,
        /// which renders them as HTML when this is true.
        /// </summary>
        public bool AllowHtmlString { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();


        /// <summary>Draws a line across the label after its text.</summary>

        public bool LineVisible

        {

            get { return m_LineVisible; }

            set { m_LineVisible = value; Invalidate(); }

        }

        private bool m_LineVisible;

        public ImageAlignToText ImageAlignToText { get; set; }

        protected override void OnPaint(PaintEventArgs e)

        {

            base.OnPaint(e);

            if (m_LineVisible)

            {

                int x = string.IsNullOrEmpty(Text) ? 0 : TextRenderer.MeasureText(Text, Font).Width + 2;

                e.Graphics.DrawLine(SystemPens.ControlDark, x, Height / 2, Width, Height / 2);

            }

        }


        public new BorderStyles BorderStyle

        {

            get { return m_BorderStyle; }

            set

            {

                m_BorderStyle = value;

                base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;

            }

        }


        private BorderStyles m_BorderStyle;

        /// <summary>An ellipsis shows only on a label whose width the code sets: such a label does not size itself.</summary>
        public new bool AutoEllipsis
        {
            get { return base.AutoEllipsis; }
            set
            {
                base.AutoEllipsis = value;
                if (value)
                {
                    AutoSize = false;
                }
            }
        }

    }

    public partial class SimpleButton : Button
    {
        private readonly UserLookAndFeel m_LookAndFeel = new UserLookAndFeel();

        public UserLookAndFeel LookAndFeel
        {
            get { return m_LookAndFeel; }
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Kept by a BaseControl, as a DevExpress button is one (see the conversion below).</summary>
        public SuperToolTip SuperTip
        {
            get { return m_Base.SuperTip; }
            set { m_Base.SuperTip = value; }
        }

        private readonly BaseControl m_Base = new BaseControl();

        /// <summary>A DevExpress button is a BaseControl; here its base control part holds the super tip.</summary>
        public static implicit operator BaseControl(SimpleButton button)
        {
            return button.m_Base;
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Only kept: it hides Panel.BorderStyle without changing the drawn border, unlike
        /// DevExpress, where it decides how the panel's border looks.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>An editor: a host control around the WinForms control that edits the value.</summary>
    public class BaseEdit : BaseControl
    {
        private RepositoryItem m_Properties;
        private object m_EditValue;

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        public virtual string EditorTypeName
        {
            get { return "BaseEdit"; }
        }

        public RepositoryItem Properties
        {
            get
            {
                if (m_Properties == null)
                {
                    EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
                    m_Properties = info != null ? (RepositoryItem)Activator.CreateInstance(info.PropertiesType) : CreateRepositoryItem();
                    m_Properties.OwnerEdit = this;
                }
                return m_Properties;
            }
        }

        protected virtual RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItem();
        }

        /// <summary>
        /// Raises only the editor's own EditValueChanging and EditValueChanged; the repository
        /// item's events of the same names are not raised from here, unlike DevExpress, where
        /// handlers on Properties also hear an editor's changes.
        /// </summary>
        public virtual object EditValue
        {
            get { return m_EditValue; }
            set
            {
                if (Equals(m_EditValue, value))
                {
                    return;
                }
                var args = new ChangingEventArgs(m_EditValue, value);
                EditValueChanging?.Invoke(this, args);
                if (args.Cancel)
                {
                    return;
                }
                m_EditValue = args.NewValue;
                OnEditValueChanged();
            }
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class TextEdit : BaseEdit
    {
        public override string EditorTypeName
        {
            get { return "TextEdit"; }
        }
    }

    public partial class ButtonEdit : TextEdit
    {
        public override string EditorTypeName
        {
            get { return "ButtonEdit"; }
        }
    }

    public class SpinEdit : BaseEdit
    {
        /// <summary>
        /// The range is fixed to the int range, and Properties.MinValue, MaxValue and IsFloatValue
        /// are never applied, unlike DevExpress, where MinValue and MaxValue bound the value unless
        /// both are zero.
        /// </summary>
        private readonly NumericUpDown m_Box = new NumericUpDown { Dock = DockStyle.Fill, Minimum = int.MinValue, Maximum = int.MaxValue };

        public SpinEdit()
        {
            Height = 20;
            Controls.Add(m_Box);
            m_Box.ValueChanged += (s, e) => EditValue = m_Box.Value;
        }

        public override string EditorTypeName
        {
            get { return "SpinEdit"; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemSpinEdit();
        }

        public decimal Value
        {
            get { return Convert.ToDecimal(EditValue ?? 0m); }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            decimal value = Convert.ToDecimal(EditValue ?? 0m);
            if (m_Box.Value != value)
            {
                m_Box.Value = value;
            }
            base.OnEditValueChanged();
        }

        public ToolTipController ToolTipController { get; set; }

        public new RepositoryItemSpinEdit Properties
        {
            get { return (RepositoryItemSpinEdit)base.Properties; }
        }

        /// <summary>
        /// Never raised in this stub, unlike DevExpress, which raises Spin when the value is spun.
        /// </summary>
        public event SpinEventHandler Spin;

        public event ButtonPressedEventHandler ButtonClick;


        /// <summary>Shows the glyph buttons of the properties beside the box; a click raises ButtonClick.</summary>

        protected override void OnCreateControl()

        {

            base.OnCreateControl();

            // Only visible Glyph buttons get a WinForms button; the default Combo entry and other
            // kinds are skipped, and the NumericUpDown's own arrows serve as the spin buttons.
            foreach (EditorButton editorButton in Properties.Buttons)

            {

                if (editorButton.Kind != ButtonPredefines.Glyph || !editorButton.Visible)

                {

                    continue;

                }

                EditorButton current = editorButton;

                var button = new Button { Dock = DockStyle.Right, Width = 22, Image = editorButton.Image, Text = editorButton.Image == null ? editorButton.Caption : string.Empty };

                button.Click += (s, e) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(current));

                Controls.Add(button);

                button.BringToFront();

            }

            m_Box.BringToFront();

        }

    }

    public class ProgressBarControl : BaseEdit
    {
        private readonly ProgressBar m_Bar = new ProgressBar { Dock = DockStyle.Fill };

        public ProgressBarControl()
        {
            Height = 18;
            Controls.Add(m_Bar);
            m_Bar.MouseDown += (s, e) => { if (e.Clicks == 2) OnDoubleClick(e); };
        }

        public override string EditorTypeName
        {
            get { return "ProgressBarControl"; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemProgressBar();
        }

        public new RepositoryItemProgressBar Properties
        {
            get { return (RepositoryItemProgressBar)base.Properties; }
        }

        public int Position
        {
            get { return m_Bar.Value; }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            m_Bar.Minimum = Properties.Minimum;
            m_Bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            m_Bar.Value = Math.Max(m_Bar.Minimum, Math.Min(m_Bar.Maximum, Convert.ToInt32(EditValue ?? 0)));
            base.OnEditValueChanged();
        }
    }

    public class MarqueeProgressBarControl : BaseEdit
    {
        public MarqueeProgressBarControl()
        {
            Height = 18;
            // Properties.MarqueeAnimationSpeed is never applied, so the bar runs at the WinForms
            // default speed whatever the setting.
            Controls.Add(new ProgressBar { Dock = DockStyle.Fill, Style = ProgressBarStyle.Marquee });
        }

        public override string EditorTypeName
        {
            get { return "MarqueeProgressBarControl"; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMarqueeProgressBar();
        }

        public new RepositoryItemMarqueeProgressBar Properties
        {
            get { return (RepositoryItemMarqueeProgressBar)base.Properties; }
        }
    }

    public class PictureEdit : BaseEdit
    {
        /// <summary>
        /// The picture is always zoomed and Properties.SizeMode and ShowMenu are ignored, unlike
        /// DevExpress, where SizeMode chooses the fit; setting EditValue directly does not change
        /// the shown image, only Image does.
        /// </summary>
        private readonly PictureBox m_Box = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };

        public PictureEdit()
        {
            Controls.Add(m_Box);
        }

        public override string EditorTypeName
        {
            get { return "PictureEdit"; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPictureEdit();
        }

        public new RepositoryItemPictureEdit Properties
        {
            get { return (RepositoryItemPictureEdit)base.Properties; }
        }

        public Image Image
        {
            get { return m_Box.Image; }
            set { m_Box.Image = value; EditValue = value; }
        }
    }

    /// <summary>A list box with a thin border whose height is not rounded down to whole items, as the suite's.</summary>
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public ListBoxControl()
        {
            BorderStyle = BorderStyle.FixedSingle;
            IntegralHeight = false;
        }

        public int ItemCount
        {
            get { return Items.Count; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public HighlightStyle HighlightedItemStyle { get; set; }

        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }

        public void UnSelectAll()
        {
            ClearSelected();
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, UltraFlat, Style3D }

    public enum PictureSizeMode { Clip, Stretch, Squeeze }

    public enum ButtonPredefines { Glyph, Combo, Minus, Plus }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    /// <summary>The entries of a combo box, with update brackets.</summary>
    public class ComboBoxItemCollection : CollectionBase
    {
        public object this[int index]
        {
            get { return List[index]; }
        }

        public int Add(object item)
        {
            return List.Add(item);
        }

        public void AddRange(ICollection items)
        {
            foreach (object item in items)
            {
                Add(item);
            }
        }

        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        public int IndexOf(object item)
        {
            return List.IndexOf(item);
        }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        /// <summary>
        /// The old value is dropped, unlike DevExpress, whose ChangingEventArgs also exposes it as
        /// OldValue.
        /// </summary>
        public ChangingEventArgs(object oldValue, object newValue)
        {
            NewValue = newValue;
        }

        public object NewValue { get; set; }
    }

    public class EditorButton
    {
        public EditorButton()
            : this(ButtonPredefines.Combo)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }

        public bool Visible { get; set; } = true;

        public EditorButton(ButtonPredefines kind, string caption)

            : this(kind)

        {

            Caption = caption;

        }

        public EditorButton(string caption, ButtonPredefines kind)

            : this(kind, caption)

        {

        }

        /// <summary>
        /// Width, enabled, left placement, image location, shortcut and tool tip are ignored;
        /// DevExpress keeps them on the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, DevExpress.Utils.KeyShortcut shortcut, string toolTip, object tag)

            : this(kind, caption)

        {

            Visible = visible;

            Image = image;

            Tag = tag;

        }

        /// <summary>
        /// Only visibility, the image from imageOptions, the tag and the super tip are kept; width,
        /// enabled, placement, shortcut, appearances, tool tip and anchor are ignored, unlike
        /// DevExpress.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, EditorButtonImageOptions imageOptions, DevExpress.Utils.KeyShortcut shortcut, SerializableAppearanceObject appearance, SerializableAppearanceObject appearanceHovered, SerializableAppearanceObject appearancePressed, SerializableAppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor toolTipAnchor)

            : this(kind, caption)

        {

            Visible = visible;

            Image = imageOptions == null ? null : imageOptions.Image;

            Tag = tag;

            SuperTip = superTip;

        }

        public string Caption { get; set; }

        public Image Image { get; set; }

        public object Tag { get; set; }

        public SuperToolTip SuperTip { get; set; }

    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem()
        {
        }

        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }

        public object Value { get; set; }

        public int ImageIndex { get; set; } = -1;

        public override string ToString()
        {
            return Description;
        }
    }

    public class ImageComboBoxItemCollection : CollectionBase
    {
        public int Add(ImageComboBoxItem item)
        {
            return List.Add(item);
        }

        public void AddRange(ImageComboBoxItem[] items)
        {
            foreach (ImageComboBoxItem item in items)
            {
                Add(item);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum ScrollThumbStyle { Rectangle, ArrowDownRight }

    /// <summary>The settings of an editor, shared by the bar items and controls that use them.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        public event EventHandler ValueChanged;

        public event MouseEventHandler MouseUp;

        public event KeyEventHandler KeyDown;

        public event KeyEventHandler KeyUp;

        public event KeyPressEventHandler KeyPress;

        public event EventHandler Enter;

        public event CancelEventHandler Validating;

        public string Name { get; set; }

        public virtual string EditorTypeName
        {
            get { return "BaseEdit"; }
        }

        public BaseEdit OwnerEdit { get; set; }

        public bool AllowFocused { get; set; } = true;

        public bool ReadOnly { get; set; }

        public BorderStyles BorderStyle { get; set; }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public virtual bool IsNeededKey(Keys keyData)
        {
            return false;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Raises the changing and changed events for an edit of the value shown by a bar item or control.</summary>
        public bool RaiseEditValueChanging(ChangingEventArgs e)
        {
            EditValueChanging?.Invoke(OwnerEdit ?? (object)this, e);
            return !e.Cancel;
        }

        public void RaiseEditValueChanged(object sender)
        {
            EditValueChanged?.Invoke(sender, EventArgs.Empty);
            ValueChanged?.Invoke(sender, EventArgs.Empty);
        }

        public void RaiseMouseUp(object sender, MouseEventArgs e)
        {
            MouseUp?.Invoke(sender, e);
        }

        public void RaiseKeyDown(object sender, KeyEventArgs e)
        {
            KeyDown?.Invoke(sender, e);
        }

        internal void RaiseKeyUp(object sender, KeyEventArgs e)
        {
            KeyUp?.Invoke(sender, e);
        }

        internal void RaiseKeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPress?.Invoke(sender, e);
        }

        internal void RaiseEnter(object sender)
        {
            Enter?.Invoke(sender, EventArgs.Empty);
        }

        internal void RaiseValidating(object sender, CancelEventArgs e)
        {
            Validating?.Invoke(sender, e);
        }

        public string AccessibleName { get; set; }

        public string AccessibleDescription { get; set; }

        public bool AutoHeight { get; set; } = true;
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public override string EditorTypeName
        {
            get { return "TextEdit"; }
        }

        public Mask.MaskProperties Mask { get; } = new Mask.MaskProperties();

        /// <summary>The most characters the shown editor takes; 0 for no limit.</summary>
        public int MaxLength { get; set; }

        public CharacterCasing CharacterCasing { get; set; }

        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();

        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private readonly List<EditorButton> m_Buttons = new List<EditorButton> { new EditorButton() };

        public List<EditorButton> Buttons
        {
            get { return m_Buttons; }
        }

        public TextEditStyles TextEditStyle { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName
        {
            get { return "SpinEdit"; }
        }

        public decimal MinValue { get; set; }

        public decimal MaxValue { get; set; }

        public bool IsFloatValue { get; set; } = true;

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public FormatInfo EditFormat { get; } = new FormatInfo();

        public bool HideSelection { get; set; } = true;

        public bool ValidateOnEnterKey { get; set; }

    }

    public partial class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public override string EditorTypeName
        {
            get { return "ComboBoxEdit"; }
        }

        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public FormatInfo EditFormat { get; } = new FormatInfo();

        public HighlightStyle HighlightedItemStyle { get; set; }

        /// <summary>The entries the editor lists.</summary>
        internal virtual IEnumerable ListItems
        {
            get { return Items; }
        }
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        private readonly ImageComboBoxItemCollection m_Items = new ImageComboBoxItemCollection();

        public override string EditorTypeName
        {
            get { return "ImageComboBoxEdit"; }
        }

        public new ImageComboBoxItemCollection Items
        {
            get { return m_Items; }
        }

        public int PopupFormWidth { get; set; }

        internal override IEnumerable ListItems
        {
            get { return m_Items; }
        }

        public object SmallImages { get; set; }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        public int Minimum { get; set; }

        public int Maximum { get; set; } = 10;

        public int LargeChange { get; set; } = 5;

        public int SmallChange { get; set; } = 1;

        public TickStyle TickStyle { get; set; } = TickStyle.BottomRight;

        public int TickFrequency { get; set; } = 1;

        public Orientation Orientation { get; set; }

        public bool AutoSize { get; set; } = true;

    }

    public class RepositoryItemZoomTrackBar : RepositoryItemTrackBar
    {
        public event ButtonPressedEventHandler ButtonClick;

        public override string EditorTypeName
        {
            get { return "ZoomTrackBarControl"; }
        }

        public ScrollThumbStyle ScrollThumbStyle { get; set; }

        public void RaiseButtonClick(object sender, EditorButton button)
        {
            ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(button));
        }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public override string EditorTypeName
        {
            get { return "ProgressBarControl"; }
        }

        public int Minimum { get; set; }

        public int Maximum { get; set; } = 100;

        public int Step { get; set; } = 10;

        public System.Drawing.Color StartColor { get; set; }

        public System.Drawing.Color EndColor { get; set; }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        public ProgressViewStyle ProgressViewStyle { get; set; }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public override string EditorTypeName
        {
            get { return "MarqueeProgressBarControl"; }
        }

        public int MarqueeAnimationSpeed { get; set; } = 100;
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public override string EditorTypeName
        {
            get { return "PictureEdit"; }
        }

        public PictureSizeMode SizeMode { get; set; }

        public bool ShowMenu { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>Marks a repository item class whose static method registers its editor.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName)
        {
            RegisterMethodName = registerMethodName;
        }

        public string RegisterMethodName { get; private set; }
    }

    public class EditorClassInfo
    {
        /// <summary>
        /// Only the name and properties type are kept; the editor type, view info type, painter and
        /// design-time flag are dropped, while DevExpress's EditorClassInfo keeps them.
        /// </summary>
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, object painter, bool designTimeVisible)
        {
            Name = name;
            PropertiesType = propertiesType;
        }

        public string Name { get; private set; }

        public Type PropertiesType { get; private set; }
    }

    public class EditorClassInfoCollection : CollectionBase
    {
        public EditorClassInfo this[string name]
        {
            get
            {
                foreach (EditorClassInfo info in List)
                {
                    if (info.Name == name)
                    {
                        return info;
                    }
                }
                return null;
            }
        }

        public int Add(EditorClassInfo info)
        {
            EditorClassInfo existing = this[info.Name];
            if (existing != null)
            {
                List.Remove(existing);
            }
            return List.Add(info);
        }
    }

    public class EditorRegistrationInfo
    {
        public static readonly EditorRegistrationInfo Default = new EditorRegistrationInfo();

        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo
    {
    }

    public class BaseSpinEditViewInfo : BaseEditViewInfo
    {
    }

    public class ComboBoxViewInfo : BaseEditViewInfo
    {
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class ButtonEditPainter
    {
    }
}
