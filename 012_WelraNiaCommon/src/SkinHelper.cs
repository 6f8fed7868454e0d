/*
 * Reads colours from a named theme and draws small preview bitmaps of it. Both methods first turn
 * the application's theme name into the UI library's name through
 * SkinNameTranslator.ToDevXThemeName, then let SkinManager.Default.GetValidSkinName settle it to a
 * registered skin, so callers pass names as the application shows them. Neither method keeps state
 * between calls.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;

namespace WelraNia.Common
{
    /// <summary>
    /// Helper methods for reading skin data and drawing skin previews.
    /// </summary>
    public class SkinHelper
    {
        /// <summary>
        /// Gets the data of specified skin. 
        /// 
        /// Data can be used to create combined themes.
        /// </summary>
        /// <param name="skinName">Name of the skin.</param>
        /// <param name="captionBackColor">Color of the caption back.</param>
        /// <param name="captionBackColorGradient">The caption back color gradient.</param>
        /// <param name="captionTextColor">Color of the caption text.</param>
        /// <param name="captionFont">The caption font.</param>
        /// <param name="backColor">Color of the back.</param>
        public static void GetSkinColors(string skinName,
                                         ref Color captionBackColor,
                                         ref Color captionBackColorGradient,
                                         ref Color captionTextColor,
                                         ref Font captionFont,
                                         ref Color backColor)
        {
            // Translation comes first, so an application name such as "Visual Studio 2010 Style"
            // is looked up as "VS2010".
            string strSkin = SkinManager.Default.GetValidSkinName(SkinNameTranslator.ToDevXThemeName(skinName));

            SkinCollection skins = SkinManager.Default.Skins;

            Skin skin = skins[strSkin].CommonSkin;
            // The back colour comes from the skin's Control colour. The caption font and text
            // colour set below do not depend on the skin, and the caller receives a new Font
            // object on every call.
            backColor = skin.Colors.GetColor(CommonColors.Control);

            //Get the specific skin element for the text border.
            string skinElementName = CommonSkins.SkinTextBorder;

            SkinElement skinElement = skin[skinElementName];
            // When the skin has no text-border element, the two caption colours are left
            // untouched, so the caller's incoming values act as defaults.
            if (skinElement != null)
            {
                captionBackColor = skinElement.Border.All;
                captionBackColorGradient = skinElement.Color.BackColor2;
            }

            //Set font.
            captionFont = new Font("Tahoma", 8.25f, FontStyle.Bold);

            //Set caption text color.
            captionTextColor = Color.FromArgb(255, 0, 74, 140);
        }

        /// <summary>
        /// Get Skin Image.
        /// </summary>
        /// <param name="skinName">Name of the skin.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="indent">The indent.</param>
        /// <returns></returns>
        public static System.Drawing.Bitmap GetSkinImage(string skinName, int width, int height, int indent)
        {
            string strSkin = SkinManager.Default.GetValidSkinName(SkinNameTranslator.ToDevXThemeName(skinName));
            // The button is never shown; it only supplies a look-and-feel whose painters draw in
            // the chosen skin.
            SimpleButton drawButton = new SimpleButton();

            drawButton.LookAndFeel.SetSkinStyle(strSkin);
            System.Drawing.Bitmap img = new System.Drawing.Bitmap(width, height);

            using (Graphics g = Graphics.FromImage(img))
            using (GraphicsCache cache = new GraphicsCache(g))
            {
                StyleObjectInfoArgs e = new StyleObjectInfoArgs(cache);

                e.Bounds = new Rectangle(0, 0, width, height);
                // The group-panel background fills the whole bitmap first, and the outer border is
                // then drawn over it.
                drawButton.LookAndFeel.Painter.GroupPanel.DrawObject(e);
                drawButton.LookAndFeel.Painter.Border.DrawObject(e);

                // The second border is inset by indent on every side: width 100, height 60 and
                // indent 5 give the rectangle (5, 5, 90, 50). An indent of at least half the width
                // or height leaves it with no area.
                e.Bounds = new Rectangle(indent, indent, width - indent * 2, height - indent * 2);
                drawButton.LookAndFeel.Painter.Border.DrawObject(e);
            }

            drawButton.Dispose();

            return img;
        }
    }
}
