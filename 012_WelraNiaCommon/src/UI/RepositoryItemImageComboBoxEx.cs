namespace WelraNia.Common.UI
{
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Registrator;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.Drawing;
    using DevExpress.XtraEditors.ViewInfo;

    /// <summary>
    /// Customized RepositoryItemImageComboBox to suppor 'Key Up/Down' as exit edit key
    /// </summary>
    [UserRepositoryItem ( "RegisterEditor" )]
    public class RepositoryItemImageComboBoxEx : RepositoryItemImageComboBox
    {

        #region Constructors

        // constructor
        static RepositoryItemImageComboBoxEx ()
        {
            RegisterEditor ();
        }

        /// <summary>
        /// Constructor for RepositoryItemImageComboBoxEx
        /// </summary>
        public RepositoryItemImageComboBoxEx ()
            : base ()
        {
        }

        #endregion

        /// <summary>
        /// EditorTypeName
        /// </summary>
        public override string EditorTypeName
        {
            get { return c_ComboBoxExName; }
        }

        //IsNeededKey tells control to exit edit mode based on key press
        /// <summary>
        /// IsNeededKey
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        public override bool IsNeededKey ( Keys keyData )
        {
            if ( keyData == Keys.Up || keyData == Keys.Down )
                return true;

            return base.IsNeededKey ( keyData );
        }


        //Register editor [Do not localised]
        public const string c_ComboBoxExName = "GaltarixImageComboBoxItemEx";
        public static void RegisterEditor ()
        {
            EditorRegistrationInfo.Default.Editors.Add ( new EditorClassInfo ( c_ComboBoxExName, typeof ( ImageComboBoxEditEx ) , typeof ( RepositoryItemImageComboBoxEx ) , typeof ( ComboBoxViewInfo ) , new ButtonEditPainter () , true ) );
        }
    }
}
