using System;
using DevExpress.Skins;
using DevExpress.XtraBars.Ribbon;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Drawing;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.Utils.Drawing;

namespace WelraNia.UI.InteractiveViewer.Utils
{
    class SkinHelper
    {
        #region Private members

        private string m_strTheme = string.Empty;
        private const string DEFAULT_BLACK_SKIN = "Black";
        private GalleryDropDown m_oThemesGallery;

        #endregion Private members

        #region Custom methods for Skins

        /// <summary>
        /// Initializes themes in ribbon-gallery
        /// </summary>
        /// <param name="themes">Themes gallery</param>
        /// <param name="currentTheme">Name of current theme</param>
        /// <returns>GalleryItem for current theme</returns>
        public GalleryItem InitializeThemesGallery(GalleryDropDown themes, String currentTheme)
        {
            m_oThemesGallery = themes;
            GalleryItem currentThemeGalleryItem = new GalleryItem();
            SimpleButton button = new SimpleButton();
            String excludedSkins = "|DevExpress Style|DevExpress Dark Style|Seven Classic|Office 2013|Office 2013 Dark Gray|Office 2013 Light Gray|Visual Studio 2013 Light|Visual Studio 2013 Dark|Office 2016 Black|The Bezier|";

            foreach (SkinContainer skinContainer in SkinManager.Default.Skins)
            {
                String skinName = string.Format("|{0}|", skinContainer.SkinName);
                if (!excludedSkins.Contains(skinName))
                {
                    button.LookAndFeel.SetSkinStyle(skinContainer.SkinName);
                    GalleryItem galleryItem = new GalleryItem();
                    String currentSkinName = FromDevXThemeName(skinContainer.SkinName);
                    galleryItem.Caption = currentSkinName;
                    galleryItem.Image = GetSkinImage(button, 32, 17, 2);
                    galleryItem.HoverImage = GetSkinImage(button, 70, 36, 5);
                    galleryItem.Hint = currentSkinName;
                    if (skinContainer.SkinName == currentTheme)
                    {
                        galleryItem.Checked = true;
                        currentThemeGalleryItem = galleryItem;
                    }

                    themes.Gallery.Groups[0].Items.Add(galleryItem);
                }
            }

            button.Dispose();
            return currentThemeGalleryItem;
        }

        /// <summary> 
        /// Returns image of skin 
        /// </summary> 
        /// <param name="width">Width</param> 
        /// <param name="height">Height</param> 
        /// <param name="indent">Indent</param> 
        /// <returns>bitmap</returns> 
        private Bitmap GetSkinImage(SimpleButton button, Int32 width, Int32 height, Int32 indent)
        {
            Bitmap image = new Bitmap(width, height);

            using (Graphics graphics = Graphics.FromImage(image))
            using (GraphicsCache cache = new GraphicsCache(graphics))
            {
                // Draws a border rectangle.
                StyleObjectInfoArgs info = new StyleObjectInfoArgs(cache);
                info.Bounds = new Rectangle(0, 0, width, height);

                button.LookAndFeel.Painter.GroupPanel.DrawObject(info);
                button.LookAndFeel.Painter.Border.DrawObject(info);

                // Draws a button.
                info.Bounds = new Rectangle(indent, indent, width - indent * 2, height - indent * 2);
                button.LookAndFeel.Painter.Button.DrawObject(info);
            }

            return image;
        }

        /// <summary>
        /// Applies theme to ribbon-gallery
        /// </summary>
        /// <param name="theme">Theme to apply</param>
        public void ApplyTheme(String theme)
        {
            foreach (GalleryItem galleryItem in m_oThemesGallery.Gallery.Groups[0].Items)
            {
                if (galleryItem.Caption.Equals(theme))
                {
                    galleryItem.Checked = true;
                }
                else
                {
                    galleryItem.Checked = false;
                }
            }
        }

        /// <summary>
        /// Creates superTooltip with specified text without images
        /// </summary>
        /// <param name="toolTip">Tooltip text</param>
        /// <returns>Created superTooltip</returns>
        public SuperToolTip CreateSuperToolTip(String toolTip)
        {
            return CreateSuperToolTip(toolTip, null, null, null, null, null);
        }

        /// <summary>
        /// Creates superTooltip with specified text and images
        /// </summary>
        /// <param name="header">Text for header</param>
        /// <param name="headerImage">Image for header</param>
        /// <param name="content">Text for content</param>
        /// <param name="contentImage">Image for content</param>
        /// <param name="footer">Text for footer</param>
        /// <param name="footerImage">Image for footer</param>
        /// <returns>Created superTooltip</returns>
        public SuperToolTip CreateSuperToolTip(String header, Image headerImage,
                                               String content, Image contentImage, 
                                               String footer, Image footerImage)
        {
            SuperToolTip superToolTip1 = new SuperToolTip();
          
            if(!string.IsNullOrEmpty(header))
            {
                superToolTip1.Items.Add(CreateToolTipTitle(header, headerImage, 6));
            }

            if (!string.IsNullOrEmpty(content))
            {
                superToolTip1.Items.Add(CreateToolTipTitle(content, contentImage, 0));
            }

            if (!string.IsNullOrEmpty(footer))
            {
                superToolTip1.Items.Add(CreateToolTipTitle(footer, footerImage, 6));
            }

            return superToolTip1;
        }

        /// <summary>
        /// Creates ToolTipTitle with specified text and image
        /// </summary>
        /// <param name="text">Text for tooltip</param>
        /// <param name="image">Image for tooltip</param>
        /// <param name="leftIndent">Left indent</param>
        /// <returns>Created ToolTipTitle</returns>
        private ToolTipTitleItem CreateToolTipTitle(String text, Image image,Int32 leftIndent)
        {
            ToolTipTitleItem toolTipTitle = new ToolTipTitleItem();
            toolTipTitle.Appearance.Font = new Font(SystemFonts.DefaultFont, FontStyle.Regular);
            toolTipTitle.Text = text;
            if (leftIndent != 0)
            {
                toolTipTitle.LeftIndent = leftIndent;
            }
 
            if (image != null)
            {
                toolTipTitle.Image = image;
            }

            return toolTipTitle;
        }

        
        /// <summary>
        /// Replaces DevExpress's default theme name with Galtarix-specific theme name
        /// For example: converts from "DevExpress Style" to "Galtarix Style"
        /// </summary>
        /// <param name="strDevXThemeName">DevExpress's default theme name</param>
        /// <returns>Galtarix-specific theme name</returns>
        public String FromDevXThemeName(String strDevXThemeName)
        {
            String strGaltarixThemeName = strDevXThemeName;
            strGaltarixThemeName = strGaltarixThemeName.Replace("DevExpress Style", "Galtarix Style");
            strGaltarixThemeName = strGaltarixThemeName.Replace("DevExpress Dark Style", "Galtarix Dark Style");
            strGaltarixThemeName = strGaltarixThemeName.Replace("VS2010", "Visual Studio 2010 Style");

            return strGaltarixThemeName;
        }

        /// <summary>
        /// Replaces Galtarix-specific theme name with DevExpress's default theme name 
        /// For example: converts from "Galtarix Style" to "DevExpress Style"
        /// </summary>
        /// <param name="strGaltarixThemeName">Galtarix-specific theme name</param>
        /// <returns>DevExpress's default theme name</returns>
        public String ToDevXThemeName(String strGaltarixThemeName)
        {
            String strDevXThemeName = strGaltarixThemeName;
            strDevXThemeName = strDevXThemeName.Replace("Galtarix Style", "DevExpress Style");
            strDevXThemeName = strDevXThemeName.Replace("Galtarix Dark Style", "DevExpress Dark Style");
            strDevXThemeName = strDevXThemeName.Replace("Visual Studio 2010 Style", "VS2010");

            return strDevXThemeName;
        }

        #endregion Custom methods for Skins
    }
}
