/*
 * Declares the state of one page view held in a group view's page lists: editable numbering,
 * description and flags, read-only output details and tooltip, and thumbnails at a requested size.
 */
using System;
using System.Drawing;

namespace WelraNia.UI.Common.BatchViewer
{
    public interface IItemView
    {
        // Properties
        string Description { get; set; }
        string OutputFileName { get; }
        Size OutputImageSize { get; }
        bool MarkAsCut { get; set; }
        Int32 Number { get; set; }
        bool Selected { get; set; }
        bool ShowIndicatior { get; set; }
        int SheetNumber { get; set; }
        string Tooltip { get; }

        // Methods
        Bitmap GetThumbnail(Int32 thumbnailSize);
    }
}
