/*
 * Keeps an ImageInformationUI's item list in step with a DorvolinImageInformation. Every
 * assignment of Info clears the control's items and adds the new object's items in enumeration
 * order, and this includes the empty object the constructor assigns.
 */
using WelraNia.Common.Data;
using WelraNia.Common.UI;

namespace WelraNia.Common
{
    /// <summary>
    /// Feeds the image information of the current page into an ImageInformationUI.
    /// </summary>
    public class ImageInformationPanelManager
    {
        private ImageInformationUI Control { get; set; }

        private DorvolinImageInformation _info;

        public DorvolinImageInformation Info
        {
            get => _info;
            set
            {
                _info = value;
                // Assigning the same object again still rebuilds the list.
                Reset();
            }
        }

        public ImageInformationPanelManager(ImageInformationUI control)
        {
            Control = control;
            Info = new DorvolinImageInformation();
        }

        public void Reset()
        {
            Control.Items.Clear();

            foreach (ImagePropItem item in Info)
            {
                Control.Items.Add(item);
            }
        }
    }
}
