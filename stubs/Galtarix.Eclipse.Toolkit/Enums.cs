/*
 * Stand-in for the imaging toolkit's shared enumerations. Several names stand for one value
 * because the callers name them differently.
 */
using System;

namespace Galtarix.Eclipse.Toolkit
{
    public enum ColorMode
    {
        Bitonal = 0,
        Grayscale = 1,
        Color = 2,

        BlackAndWhite = Bitonal,
        BlackWhite = Bitonal,
        GrayScale = Grayscale,
        True = Color,
        BW = Bitonal,
        BWDetect = Bitonal,
        Color24Bit = Color,
        ColorFull = Color,
    }

    [Flags]
    public enum BarcodeTypeFlags
    {
        None = 0,
        Code39 = 1 << 0,
        Interleaved2of5 = 1 << 1,
        Code128 = 1 << 2,
        Codabar = 1 << 3,
        UPCA = 1 << 4,
        UPCE = 1 << 5,
        EAN = 1 << 6,
        PostNet = 1 << 7,
        Code93 = 1 << 8,
        PDF417 = 1 << 9,
        DataMatrix = 1 << 10,
        QR = 1 << 11,
        Aztec = 1 << 12,
        Custom0 = 1 << 13,
        Custom1 = 1 << 14,

        Code3Of9 = Code39,
        Postnet = PostNet,
    }

    public static class Utils
    {
        /// <summary>The long form of a path; a path here has no short form, so it is its full path.</summary>
        public static string ToLongPathName(string path)
        {
            return System.IO.Path.GetFullPath(path);
        }

        /// <summary>The output colours a page can be turned into from a master image of the given mode.</summary>
        public static System.Collections.Generic.List<ColorMode> GetAvailableColors(ColorMode masterColorMode)
        {
            var colors = new System.Collections.Generic.List<ColorMode> { ColorMode.Bitonal };
            if (masterColorMode != ColorMode.Bitonal)
            {
                colors.Add(ColorMode.Grayscale);
            }
            if (masterColorMode == ColorMode.Color)
            {
                colors.Add(ColorMode.Color);
            }
            return colors;
        }
    }
}

namespace Galtarix.Eclipse.Toolkit.ScannerSetting
{
    public enum PaperSize
    {
        None = 0,
        Letter, Legal, Ledger,
        A0, A1, A2, A3, A4, A5, A6,
        B0, B1, B2, B3, B4, B5, B6,
        ISO_B5,
        Min, Max,
        Auto,

        B = Ledger,
        MinSize = Min,
        MaxSize = Max,
    }

    public enum PaperOrientation
    {
        Portrait = 0,
        Landscape = 1,

        Normal = Portrait,
    }
}

namespace Galtarix.Eclipse.Toolkit.Storage
{
    /// <summary>The file formats the image storage writes.</summary>
    public enum OutputType
    {
        eUNKNOWN = -1,
        SingleTIF = 0,
        MultiTIF = 1,
        JPG = 2,
        BMP = 3,
        PNG = 4,
        GIF = 5,
        PDF = 6,
        Pdfa = 7,
        XPdf = 8,
        XPdfa = 9,
        Xps = 10,
        Text = 11,
        MZB = 12,
        OfficeMetadataTiff = 13,
        Tiff_Group4 = 14,
        icon = 15,

        TIF_SINGLE = SingleTIF,
        TIFF_UNCOMP = SingleTIF,
        MTF = SingleTIF,
        TIF_MULTI = MultiTIF,
        TIFF = MultiTIF,
        Tiff = MultiTIF,
        tiff = MultiTIF,
        MultiPageTiff = MultiTIF,
        JPEG = JPG,
        Jpeg = JPG,
        Bmp = BMP,
        Windows_Bitmap = BMP,
        Png = PNG,
        Gif = GIF,
        Pdf = PDF,
    }

    /// <summary>The compressions the image storage applies to the formats that take them.</summary>
    public enum CompressionFormat
    {
        Default = -1,
        None = 0,
        CCITTGroup4 = 1,
        CCITTGroup3 = 2,
        CCITTGroup3_2D = 3,
        TIFF2 = 4,
        LZW = 5,
        JPEG = 6,
        JPEGTN2 = 7,
        PackBytes = 8,
        DeflateInflate = 9,
        PDF_JBIG2 = 10,

        Uncompressed = None,
        CCOMP_NONE = None,
        COMPRESSION_NONE = None,
        CCITT_Group_4 = CCITTGroup4,
        CCOMP_TIFF_G4 = CCITTGroup4,
        CCOMP_JPEG_USERDEFINED = JPEG,
        TiffPackBits = PackBytes,
    }
}
