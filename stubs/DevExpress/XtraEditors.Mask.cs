/*
 * Stand-in for DevExpress.XtraEditors.Mask: the mask settings of a text editor, kept as they are
 * set.
 */
namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, RegEx, Simple }

    public class MaskProperties
    {
        public bool BeepOnError { get; set; }

        public string EditMask { get; set; } = string.Empty;

        public MaskType MaskType { get; set; }

        public bool UseMaskAsDisplayFormat { get; set; }
    }
}
