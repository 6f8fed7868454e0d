using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace WelraNia.Common.UI
{
    /// <summary>
    /// BarCheckDropDownButton class
    /// </summary>
    public class BarCheckDropDownButton : BarButtonItem
    {
        /// <summary>
        /// BarCheckDropDownButton contructor
        /// </summary>
        public BarCheckDropDownButton()
            : base()
        {

        }

        /// <summary>
        /// CanDown
        /// </summary>
        public override bool CanDown
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Toggle check/uncheck when clicked on
        /// </summary>
        /// <param name="link">link parameter</param>
        protected override void OnClick(BarItemLink link)
        {
            Toggle();
            base.OnClick(link);
        }

        /// <summary>
        /// Return link of toolstrip button
        /// </summary>
        public override BarItemLinkCollection Links
        {
            get
            {
                return base.Links;
            }
        }
    }

    /// <summary>
    /// This class adds functionality to DevExpress's BarButtonItem
    /// to support having a BarButtonItem be highlighted.
    /// </summary>
    public class BarHighlightDropdownButton : BarButtonItem
    {
        /// <summary>
        /// Hides Button Style property from being exposed to XtraDesign,
        /// i.e, User will not be able to Set the Style.
        /// Button Style is always Drop Down.
        /// </summary>
        [Browsable(false)]
        public override BarButtonStyle ButtonStyle
        {
            get
            {
                return BarButtonStyle.DropDown;
            }
            set
            {
                base.ButtonStyle = value;
            }
        }


        /// <summary>
        /// Hides ActAsDropDown property from being exposed to XtraDesign,
        /// i.e, User will not be able to Set it to False.
        /// ActAsDropDown is always True.
        /// </summary>
        [Browsable(false)]
        public override bool ActAsDropDown
        {
            get
            {
                return true;
            }
            set
            {
                base.ActAsDropDown = value;
            }
        }

        /// <summary>
        /// Gets Highlighted is to determine is tree plus sign is highlighted.
        /// </summary>
        public bool Highlighted { get; set; }
    }

    /// <summary>
    /// This class is to highlight the DropDown Button (Plus Sign) 
    /// is dropDown Button multichoice signal has raised.
    /// </summary>
    public class RibbonHighLightDropdownItemViewInfo : RibbonDropDownItemViewInfo
    {
        #region Contructors
        /// <summary>
        /// Constructor RibbonHighLightDropdownItemViewInfo
        /// </summary>
        /// <param name="viewInfo"></param>
        /// <param name="item"></param>
        public RibbonHighLightDropdownItemViewInfo(BaseRibbonViewInfo viewInfo, IRibbonItem item) : base(viewInfo, item)
        {
        }
        #endregion

        /// <summary>
        /// CalcImageIndex is to calculate the Imageindex for default the highlight. 
        /// This method is overridden to check if the current button has to be highlighted based on
        /// highlighted is true and highlight this dropdown button.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        protected override int CalcImageIndex(SkinElementInfo info)
        {
            BarItemLink barItemLink = this.Item as BarItemLink;

            if (barItemLink != null && ((BarHighlightDropdownButton)barItemLink.Item).Highlighted == true)
            {
                return 3;
            }
            else
            {
                return base.CalcImageIndex(info);
            }
        }
    }

    /// <summary>
    /// This class override the GetKeyCodeDisplayText() to make the acceleration key well presented.
    /// </summary>
    public class BarShortcutEx : BarShortcut
    {
        /// <summary>
        /// BarShortcut contructor
        /// </summary>
        public BarShortcutEx ()
            : base()
        {
        }

        /// <summary>
        /// BarShortcut contructor
        /// </summary>
        /// <param name="shortcut">the instance of the BarShortcut which need to create the object</param>
        public BarShortcutEx (BarShortcut shortcut)
            : base(shortcut)
        {
        }

        /// <summary>
        /// BarShortcut contructor
        /// </summary>
        /// <param name="key">key code of the short cut</param>
        public BarShortcutEx (Keys key)
            : base(key)
        {
        }

        /// <summary>
        /// BarShortcut contructor
        /// </summary>
        /// <param name="shortcut">the instance of the shortcut which need to create the object</param>
        public BarShortcutEx (Shortcut shortcut)
            : base(shortcut)
        {
        }

        /// <summary>
        /// BarShortcut contructor
        /// </summary>
        /// <param name="key">first key code of the short cut</param>
        /// <param name="secondKey">second key code of the short cut</param>
        public BarShortcutEx (Keys key, Keys secondKey)
            :
            base(key, secondKey)
        {
        }

        /// <summary>
        /// GetKeyCodeDisplayText
        /// </summary>
        /// 
        /// <param name="key">KeyCode enum value</param>
        /// <returns>Returns string that represents input KeyCode enum value</returns>
        protected override string GetKeyCodeDisplayText (Keys key)
        {
            // user defined
            if ( key == Keys.Next || 
                key == Keys.Next )
            {
                return "PageDown"; 
            }

            // use default converter
            if ( key == Keys.Delete ||
                key == Keys.Escape )
            {
                KeysConverter converter = new KeysConverter ();
                if ( converter.CanConvertTo ( typeof ( string ) ) )
                {
                    return converter.ConvertToString ( key );
                }
                else
                {
                    return key.ToString ();
                }
            }

            // use sys.dual
            return base.GetKeyCodeDisplayText ( key );
        }
    }
}
