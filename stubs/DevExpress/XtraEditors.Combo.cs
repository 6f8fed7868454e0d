/*
 * Stand-in for the combo box editors of DevExpress.XtraEditors: a WinForms ComboBox that lists its
 * repository item's entries. Its key, focus and validation events are raised on the repository
 * item too, with the editor as the sender; Enter in an editable box validates the typed text.
 * Listing the entries again (on a drop-down or a new value) raises no SelectedIndexChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public partial class ComboBoxEdit : ComboBox
    {
        private RepositoryItemComboBox m_Properties;
        private bool m_Reloading;

        /// <summary>Raised when typed text passes validation, so the owner can take it as the value.</summary>
        internal event EventHandler TextCommitted;

        public ComboBoxEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public DevExpress.Utils.SuperToolTip SuperTip { get; set; }

        public virtual string EditorTypeName
        {
            get { return "ComboBoxEdit"; }
        }

        public RepositoryItemComboBox Properties
        {
            get
            {
                if (m_Properties == null)
                {
                    EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
                    SetProperties(info != null ? (RepositoryItemComboBox)Activator.CreateInstance(info.PropertiesType) : CreateRepositoryItem());
                }
                return m_Properties;
            }
        }

        protected virtual RepositoryItemComboBox CreateRepositoryItem()
        {
            return new RepositoryItemComboBox();
        }

        internal void SetProperties(RepositoryItemComboBox properties)
        {
            m_Properties = properties;
            DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            ReloadItems();
        }

        /// <summary>The value shown: an image entry's value, else the entry or the typed text.</summary>
        public object EditValue
        {
            get
            {
                var image = SelectedItem as ImageComboBoxItem;
                return image != null ? image.Value : SelectedItem ?? (DropDownStyle == ComboBoxStyle.DropDown ? Text : null);
            }
            set
            {
                ReloadItems();
                foreach (object entry in Items)
                {
                    var image = entry as ImageComboBoxItem;
                    if (Equals(image != null ? image.Value : entry, value) || Equals(Convert.ToString(entry), Convert.ToString(value)))
                    {
                        SelectedItem = entry;
                        return;
                    }
                }
                SelectedIndex = -1;
                if (DropDownStyle == ComboBoxStyle.DropDown)
                {
                    Text = Convert.ToString(value);
                }
            }
        }

        /// <summary>The selected entry's place in the list, which is filled from the repository item first.</summary>
        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                ReloadItems();
                base.SelectedIndex = value;
            }
        }

        protected override void OnCreateControl()
        {
            ReloadItems();
            base.OnCreateControl();
        }

        public bool IsPopupOpen
        {
            get { return DroppedDown; }
        }

        public void ShowPopup()
        {
            DroppedDown = true;
        }

        /// <summary>Validates the typed text; when it passes, it is taken.</summary>
        public bool DoValidate()
        {
            var args = new CancelEventArgs();
            OnValidating(args);
            if (!args.Cancel)
            {
                TextCommitted?.Invoke(this, EventArgs.Empty);
            }
            return !args.Cancel;
        }

        /// <summary>Lists the repository item's entries again, keeping the selection where it still stands; putting
        /// the old selection back is no change of it, so it raises no SelectedIndexChanged.</summary>
        private void ReloadItems()
        {
            if (m_Properties == null)
            {
                return;
            }
            m_Reloading = true;
            object selected = SelectedItem;
            BeginUpdate();
            Items.Clear();
            foreach (object entry in m_Properties.ListItems)
            {
                Items.Add(entry);
            }
            EndUpdate();
            if (selected != null && Items.Contains(selected))
            {
                SelectedItem = selected;
            }
            m_Reloading = false;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!m_Reloading)
            {
                base.OnSelectedIndexChanged(e);
            }
        }

        protected override void OnDropDown(EventArgs e)
        {
            ReloadItems();
            base.OnDropDown(e);
            m_Properties?.RaisePopup(this);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            m_Properties?.RaiseKeyUp(this, e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            m_Properties?.RaiseKeyPress(this, e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            m_Properties?.RaiseEnter(this);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            m_Properties?.RaiseValidating(this, e);
        }

        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public override string EditorTypeName
        {
            get { return "ImageComboBoxEdit"; }
        }

        public new RepositoryItemImageComboBox Properties
        {
            get { return (RepositoryItemImageComboBox)base.Properties; }
        }

        protected override RepositoryItemComboBox CreateRepositoryItem()
        {
            return new RepositoryItemImageComboBox();
        }
    }
}
