/*
 * Stand-in for the imaging toolkit's per-page results: what the toolkit found on a page (its
 * output image's colour, size, resolution and compression, imprinted text, patch code and bar
 * codes). The stand-in finds no patch codes or bar codes.
 */
using System.Collections.Generic;

namespace Galtarix.Eclipse.Toolkit
{
    public enum Orientation { Up, Right, Down, Left }

    public enum PatchCodeType { None, I, II, III, IV, VI, T, AT, U, DV, SingleSheet, BlankPage }

    public class BarcodeResult
    {
        public string Value { get; set; }
        public BarcodeTypeFlags BarcodeType { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}

namespace Galtarix.Eclipse.Toolkit.Pages
{
    using Galtarix.Eclipse.Toolkit.Storage;

    public class VrsResults
    {
        public ColorMode ColorMode { get; set; }
        public CompressionFormat ImageCompressionFormat { get; set; }
        public int ImageWidth { get; set; }
        public int ImageHeight { get; set; }
        public int ImageHDPI { get; set; }
        public int ImageVDPI { get; set; }
        public string ImprintedText { get; set; } = string.Empty;
        public PatchCodeType PatchCode { get; set; }
        public Orientation PatchCodeOrientation { get; set; }
        public List<BarcodeResult> BarcodesDetected { get; } = new List<BarcodeResult>();

        public int BarcodeNumFound
        {
            get { return BarcodesDetected.Count; }
        }

        /// <summary>What the engine detected on the page; the stand-in detects none of it, so they stay 0 (false).</summary>
        public bool AutoProfiled { get; set; }
        public int AutoProfileConfidence { get; set; }
        public int DetectedBrightness { get; set; }
        public int DetectedContrast { get; set; }
        public double SkewAngleDetected { get; set; }
        public int ColorConfidence { get; set; }
        public int NumSpecklesRemoved { get; set; }

        /// <summary>The VRS results of the page's sheet as the engine wrote them (a VRS_results element with one page a side).</summary>
        public string ResultsXML { get; set; }

        /// <summary>The results of a page's output image, read from its file.</summary>
        public static VrsResults Of(Image image)
        {
            using (var bitmap = new System.Drawing.Bitmap(image.Filename))
            {
                return new VrsResults
                {
                    ColorMode = image.ColorMode,
                    ImageWidth = bitmap.Width,
                    ImageHeight = bitmap.Height,
                    ImageHDPI = (int)System.Math.Round(bitmap.HorizontalResolution),
                    ImageVDPI = (int)System.Math.Round(bitmap.VerticalResolution),
                };
            }
        }
    }
}
