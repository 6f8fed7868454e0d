/*
 * Stand-in for DevExpress.XtraEditors.Mask: the mask settings of a text editor, kept as they are
 * set.
 */
namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        public bool BeepOnError { get; set; }

        public string EditMask { get; set; } = string.Empty;

        public bool UseMaskAsDisplayFormat { get; set; }
    }
}
