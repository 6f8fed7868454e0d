/*
 * Holds a scan-setting identifier that is fixed at construction, next to a separate type that
 * carries only a settable name.
 */
using WelraNia.UI.ScanManagerFS.Enumeration;

namespace WelraNia.UI.ScanManagerFS.Controls
{
    internal class SCControl
    {
        
        public ScanSettingsId Id { get; private set; }
       
        public SCControl(ScanSettingsId id)
        {
            Id = id;
        }        
    }

    internal class  SCNullControl
    {
        public string Name { get; set; }
    }
}
