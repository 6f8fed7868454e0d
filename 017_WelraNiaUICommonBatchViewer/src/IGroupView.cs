/*
 * Declares the view of a group of pages, with a current item, selection and mark flags, and checks
 * that report whether commands such as cut, copy, paste and color conversion apply. New page views
 * come in through AddPages, and listeners can subscribe to AddedPages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace WelraNia.UI.Common.BatchViewer
{
    public interface IGroupView
    {
        // Properties
        IItemView CurrentItem { get; set; }
        event AddedPagesEventHandler AddedPages;
        Int32 Number { get; set; }
        /// <summary>
        /// SortedList keeps its int keys unique and enumerates pages in ascending key order.
        /// </summary>
        SortedList<int, IItemView> Pages { get; }
        SortedList<int, IItemView> SelectedPages { get; }

        // Methods
        bool CanConvertToColor();
        bool CanCovertToBW();
        bool CanCutOrCopy();
        bool CanPaste();
        int GetSelectedKAIState();
        IItemView GetItem(Int32 number);
        bool HasSwapableImages();
        Bitmap GetThumbnail(Int32 pageNumber, Int32 thumbnailSize);
        /// <summary>
        /// Takes both a group id and an item id, not an item view.
        /// </summary>
        void SetCurrent(int groupID, int itemID);
        void AddPages(List<IItemView> pages);

        bool Selected { get; set; }
        bool Marked { get; set; }
    }
}
