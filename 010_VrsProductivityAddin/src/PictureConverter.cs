using System.Drawing;

namespace Galtarix.Productivity.Office.AddIn
{
    /// <summary>
    /// Turns the add-in's bitmaps into the OLE pictures the ribbon's image callbacks return.
    /// </summary>
    internal static class PictureConverter
    {
        public static stdole.IPictureDisp ImageToPictureDisp(Image image)
        {
            return image == null ? null : new stdole.StdPicture(image);
        }
    }
}
