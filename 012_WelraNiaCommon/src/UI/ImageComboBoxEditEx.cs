/*
 * Wraps the DevExpress image combo box so that it is looked up under a custom registered editor
 * name and exposes its settings typed as RepositoryItemImageComboBoxEx. The static constructor
 * registers that name and type pairing before any instance is built.
 */
namespace WelraNia.Common.UI
{
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Registrator;
    using DevExpress.XtraEditors.Repository;

    /// <summary>
    /// Customized ImageComboBoxEdit to enhaced the behavior and appearance.
    /// </summary>
    public class ImageComboBoxEditEx : DevExpress.XtraEditors.ImageComboBoxEdit
    {
        /// <summary>
        /// Runs once per application domain, before the first instance or static member use, so the
        /// editor registration exists before EditorTypeName is queried.
        /// </summary>
        static ImageComboBoxEditEx ()
        {
            RepositoryItemImageComboBoxEx.RegisterEditor ();
        }

        #region Constructors

        /// <summary>
        /// Constructor for ImageComboBoxEditEx
        /// </summary>
        public ImageComboBoxEditEx ()
            : base ()
        {
        }

        #endregion


        /// <summary>
        /// EditorTypeName
        /// </summary>
        public override string EditorTypeName
        {
            get { return RepositoryItemImageComboBoxEx.c_ComboBoxExName; }
        }

        /// <summary>
        /// Properties
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemImageComboBoxEx Properties
        {
            // The as cast gives null if the underlying repository item is not the extended type.
            get { return base.Properties as RepositoryItemImageComboBoxEx; }
        }
    }
}
