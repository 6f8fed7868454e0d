/*
 * Stand-in for the DevExpress.XtraEditors pieces the scan dialogs use: the memo editor (a
 * multi-line text box), the message box, and the icon options of a form.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class MemoEdit : TextEdit
    {
        /// <summary>
        /// The box is read-only and only mirrors Text, unlike the DevExpress MemoEdit, which users
        /// can type into.
        /// </summary>
        private readonly TextBox m_Box = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true };

        public MemoEdit()
        {
            Controls.Add(m_Box);
            TextChanged += (s, e) => m_Box.Text = Text;
        }

        public override string EditorTypeName
        {
            get { return "MemoEdit"; }
        }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMemoEdit { Box = m_Box };
        }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // A plain WinForms message box, not the skinned box that DevExpress XtraMessageBox
            // shows.
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }

    public class FormIconOptions
    {
        public bool ShowIcon { get; set; } = true;

        public System.Drawing.Icon Icon { get; set; }

    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        internal TextBox Box { get; set; }

        public override string EditorTypeName
        {
            get { return "MemoEdit"; }
        }

        public ScrollBars ScrollBars
        {
            get { return Box == null ? ScrollBars.None : Box.ScrollBars; }
            set
            {
                if (Box != null)
                {
                    Box.ScrollBars = value;
                }
            }
        }

        public bool UseReadOnlyAppearance { get; set; }

        public string NullValuePrompt { get; set; }

        public bool NullValuePromptShowForEmptyValue { get; set; }
    }
}
