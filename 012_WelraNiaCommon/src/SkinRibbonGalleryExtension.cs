/*
 * Adjusts the ribbon's theme gallery: the captions of the two library-branded themes are renamed,
 * and every theme not on the hide list is gathered into one new group placed first. All other
 * groups are then removed. ThemeSearch supplies the predicate that compares each hide-list name
 * with an item's caption, hint and tag.
 */
using System;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using WelraNia.Common.Properties;

namespace WelraNia.Common
{
    public static class DevExExtensions
    {
        /// <summary>
        /// This method changes to the names of the themes
        /// </summary>
        /// <param name="skinRibbonGalleryBarItem">The skinRibbonGalleryBarItem being modified</param>
        public static void GaltarixCustomizeSkinRibbonGallery(this SkinRibbonGalleryBarItem skinRibbonGalleryBarItem)
        {
            string[] astrSkinsToHide = SkinsToHide.AllSkinsToHide;

            // rename the DevExpress themes
            foreach (GalleryItem item in skinRibbonGalleryBarItem.Gallery.GetAllItems())
            {
                // Items are recognised by Tag, which must be a string or the cast throws. The
                // caption and hint change, but the tag keeps the library's name.
                if (string.Compare((string)item.Tag, "DevExpress Dark Style", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    item.Caption = item.Hint = "Galtarix Dark Style";
                    item.Description = "";
                }
                else if (string.Compare((string)item.Tag, "DevExpress Style", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    item.Caption = item.Hint = "Galtarix Style";
                    item.Description = "";
                }
            }

            // create the group for all themes
            GalleryItemGroup galleryItemGroup = new GalleryItemGroup { Caption = Resources.All_Available_Themes };

            // insert this group into the collection of groups
            skinRibbonGalleryBarItem.Gallery.Groups.Insert(0, galleryItemGroup);

            // move all the items into this group save ones we want to hide
            foreach (GalleryItem item in skinRibbonGalleryBarItem.Gallery.GetAllItems())
            {
                ThemeSearch oThemeSearch = new ThemeSearch(item.Caption, item.Hint, (string)item.Tag);
                // A hide-list name must equal the caption, hint or tag exactly, apart from case,
                // unlike the regular-expression test in FilterTheme. So "Office 2007 Blue" is
                // dropped, while a renamed "Galtarix Style" item is kept.
                if (Array.FindIndex(astrSkinsToHide, 0, astrSkinsToHide.Length, oThemeSearch.ThemeNameEquals) < 0)
                {
                    skinRibbonGalleryBarItem.Gallery.Groups[0].Items.Add(item);
                }
            }

            // work from the end of the collection towards the front
            // and delete each group other than the group we added
            while (skinRibbonGalleryBarItem.Gallery.Groups.Count > 1)
            {
                // Removing from the end until one group is left keeps index 0, the group inserted
                // above, and never shifts an index still to be removed.
                skinRibbonGalleryBarItem.Gallery.Groups.RemoveAt(skinRibbonGalleryBarItem.Gallery.Groups.Count - 1);
            }
        }
    }

    /// <summary>
    /// This class helps find a theme based on the Caption, Hint, or Tag of an ItemGallery
    /// </summary>
    public class ThemeSearch
    {
        public ThemeSearch(string strThemeCaption, string strThemeHint, string strThemeTag)
        {
            m_strThemeCaption = strThemeCaption;
            m_strThemeHint = strThemeHint;
            m_strThemeTag = strThemeTag;
        }

        /// <summary>
        /// Has the shape of Predicate&lt;string&gt; for Array.FindIndex. Here x is the hide-list
        /// name, so it is never null, and a null caption, hint or tag simply does not match.
        /// </summary>
        public Boolean ThemeNameEquals(string x)
        {
            // determine if we have found any of these names
            bool bCaptionMatch = x.Equals(m_strThemeCaption, StringComparison.OrdinalIgnoreCase);
            bool bHintMatch = x.Equals(m_strThemeHint, StringComparison.OrdinalIgnoreCase);
            bool bTagMatch = x.Equals(m_strThemeTag, StringComparison.OrdinalIgnoreCase);

            // return the fact that we found one of the names
            return bCaptionMatch || bHintMatch || bTagMatch;
        }

        string m_strThemeCaption;
        string m_strThemeHint;
        string m_strThemeTag;
    }
}
