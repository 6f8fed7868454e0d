/*
 * Pairs a numeric angle with the toolkit Rotation value; the constructor sets both public, mutable
 * fields.
 */
using Galtarix.Eclipse.Toolkit;

namespace WelraNia.UI.InteractiveViewer.Forms
{
    public class RotationInfo 
    {
        public int Angle;
        public Galtarix.Eclipse.Toolkit.Rotation Rotation;
        public RotationInfo(int angle, Galtarix.Eclipse.Toolkit.Rotation rotation)
        {
            this.Angle = angle;
            this.Rotation = rotation;
        }
    }

}
