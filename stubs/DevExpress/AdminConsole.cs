/*
 * Stand-in for the DevExpress editors and containers of the administration console's panels, on
 * System.Windows.Forms: a text editor that shows an editable text box, group boxes, the radio group
 * and check editors (a click raises Click; one with Click handlers leaves its check to them), and the
 * tool tip controller's hint for a given object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>The text editor shows its text in a text box that takes the repository item's limits.</summary>
    public partial class TextEdit
    {
        private readonly TextBox m_TextBox;

        public TextEdit()
        {
            Height = 20;
            if (this is MemoEdit)
            {
                return;
            }
            m_TextBox = new TextBox { Dock = DockStyle.Fill };
            Controls.Add(m_TextBox);
            m_TextBox.TextChanged += (s, e) => Text = m_TextBox.Text;
            m_TextBox.KeyPress += (s, e) => OnKeyPress(e);
            m_TextBox.Enter += (s, e) => ApplyProperties();
        }

        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        public bool ShowToolTips { get; set; } = true;

        public ToolTipController ToolTipController { get; set; }

        public int SelectionStart
        {
            get { return m_TextBox != null ? m_TextBox.SelectionStart : 0; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (m_TextBox != null && m_TextBox.Text != Text)
            {
                m_TextBox.Text = Text;
            }
            base.OnTextChanged(e);
            EditValue = Text;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (m_TextBox != null)
            {
                m_TextBox.Focus();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            ApplyProperties();
            base.OnVisibleChanged(e);
        }

        private void ApplyProperties()
        {
            var properties = base.Properties as RepositoryItemTextEdit;
            if (m_TextBox != null && properties != null)
            {
                m_TextBox.ReadOnly = properties.ReadOnly;
                // An unset MaxLength of 0 becomes 32767 characters in this stub, whereas
                // DevExpress treats 0 as no limit.
                m_TextBox.MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
                m_TextBox.CharacterCasing = properties.CharacterCasing;
            }
        }
    }

    public partial class ButtonEdit
    {
        private readonly Button m_Button = new Button { Dock = DockStyle.Right, Width = 24, Text = "..." };

        public event ButtonPressedEventHandler ButtonClick;

        public ButtonEdit()
        {
            Controls.Add(m_Button);
            m_Button.Click += (s, e) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(Properties.Buttons.Count > 0 ? Properties.Buttons[0] : null));
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemButtonEdit();
        }
    }

    public partial class SimpleButton
    {
        public ToolTipController ToolTipController { get; set; }
    }

    /// <summary>A captioned group of controls.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        public DevExpress.Utils.Locations CaptionLocation { get; set; }

        /// <summary>False hides the caption text.</summary>
        public bool ShowCaption
        {
            get { return Text.Length > 0 || m_Caption == null; }
            // Hiding the caption in this stub empties Text and keeps the old text aside until
            // ShowCaption is set back, so Text reads empty meanwhile; DevExpress hides the caption
            // bar and leaves Text as it was.
            set
            {
                if (!value && m_Caption == null)
                {
                    m_Caption = Text;
                    Text = string.Empty;
                }
                else if (value && m_Caption != null)
                {
                    Text = m_Caption;
                    m_Caption = null;
                }
            }
        }

        private string m_Caption;
    }

    /// <summary>A group of radio buttons, one for each item of the repository item.</summary>
    public class RadioGroup : BaseEdit
    {
        private readonly List<RadioButton> m_Buttons = new List<RadioButton>();
        private int m_SelectedIndex = -1;

        public event EventHandler SelectedIndexChanged;

        public ToolTipController ToolTipController { get; set; }

        public override string EditorTypeName
        {
            get { return "RadioGroup"; }
        }

        public new RepositoryItemRadioGroup Properties
        {
            get { return (RepositoryItemRadioGroup)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemRadioGroup();
        }

        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            set
            {
                CreateButtons();
                if (m_SelectedIndex == value)
                {
                    return;
                }
                m_SelectedIndex = value;
                for (int i = 0; i < m_Buttons.Count; i++)
                {
                    m_Buttons[i].Checked = i == value;
                }
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnCreateControl()
        {
            CreateButtons();
            base.OnCreateControl();
        }

        private void CreateButtons()
        {
            if (m_Buttons.Count == Properties.Items.Count)
            {
                return;
            }
            foreach (RadioButton old in m_Buttons)
            {
                Controls.Remove(old);
            }
            m_Buttons.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                var button = new RadioButton { Text = Properties.Items[i].Description, AutoSize = true, Location = new Point(4, 2 + 22 * i), Checked = i == m_SelectedIndex };
                button.Click += (s, e) => SelectedIndex = index;
                m_Buttons.Add(button);
                Controls.Add(button);
            }
        }
    }

    /// <summary>A check box with the repository item's caption. A click raises Click; an editor that has Click
    /// handlers leaves its check to them (they set Checked), as its click comes before the box would change.</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox m_Box = new CheckBox { Dock = DockStyle.Fill };

        public event EventHandler CheckedChanged;

        public event EventHandler CheckStateChanged;

        public bool ShowToolTips { get; set; } = true;

        public ToolTipController ToolTipController { get; set; }

        public new event EventHandler Click
        {
            // Adding a Click handler turns off the box's own toggling in this stub, so the handler
            // must set Checked itself; the DevExpress CheckEdit still toggles its check when it
            // has Click handlers.
            add { base.Click += value; m_Box.AutoCheck = false; }
            remove { base.Click -= value; }
        }

        public CheckEdit()
        {
            Height = 20;
            Controls.Add(m_Box);
            m_Box.CheckedChanged += (s, e) => CheckedChanged?.Invoke(this, EventArgs.Empty);
            m_Box.CheckStateChanged += (s, e) => CheckStateChanged?.Invoke(this, EventArgs.Empty);
            m_Box.Click += (s, e) => OnClick(e);
        }

        public override string EditorTypeName
        {
            get { return "CheckEdit"; }
        }

        public new RepositoryItemCheckEdit Properties
        {
            get { return (RepositoryItemCheckEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCheckEdit { Box = m_Box };
        }

        public bool Checked
        {
            get { return m_Box.Checked; }
            set { m_Box.Checked = value; }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum CheckStyles { Standard, Radio, Style15 }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }

        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public override string EditorTypeName
        {
            get { return "RadioGroup"; }
        }

        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        internal CheckBox Box { get; set; }

        public override string EditorTypeName
        {
            get { return "CheckEdit"; }
        }

        public string Caption
        {
            get { return Box == null ? null : Box.Text; }
            set
            {
                if (Box != null)
                {
                    Box.Text = value;
                }
            }
        }

        public CheckStyles CheckStyle { get; set; }

        public bool AutoWidth { get; set; }

        public string DisplayValueChecked { get; set; }

        public string DisplayValueGrayed { get; set; }

        public string DisplayValueUnchecked { get; set; }

        public VertAlignment GlyphVerticalAlignment { get; set; }

    }
}

namespace DevExpress.Utils
{
    public partial class ToolTipController
    {
        public void ShowHint(ToolTipControlInfo info)
        {
            ShowHint(info.SuperTip == null ? null : info.SuperTip.ToString());
        }
    }
}
