/*
 * Lists the kinds of image-quality control group whose layout is saved per entry; XmlSerializer
 * stores each kind by member name, so renaming a member breaks loading of existing settings files.
 */
using WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup;
using WelraNia.UI.InteractiveViewer.Utils;
using WelraNia.UI.InteractiveViewer.Controls.Docking;
using System.Windows.Forms;

namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    public enum ControlGroupType
    {
        Default,
        AutoContrast,
        BackgroundSmoothing,
        BlankPageSettings,
        BrightnessContrast,
        ColorDetection,
        HalftonePictures,
        LineWeight,
        SpeckleFilter,   
        Straighten
    }
}
