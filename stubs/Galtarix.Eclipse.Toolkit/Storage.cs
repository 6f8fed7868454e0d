/*
 * Stand-in for the imaging toolkit's image storage (turns page files into the output file types;
 * writes TIFF through LibTiff.Net and XPS as a package of fixed pages, one page
 * image each, through System.IO.Packaging) and image import (reads image files into sheets of
 * single-page TIFFs). Statuses are the toolkit's: 0 for success, a negative code otherwise
 * (ToolkitManager.StatusToErrorText).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Storage;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>Turns counter-clockwise by the angle named.</summary>
    public enum Rotation
    {
        None = 0,
        RotateCCW90 = 1,
        RotateCCW180 = 2,
        RotateCCW270 = 3,

        // Turned by 0 degrees, as an automatic rotation reports it; it draws like None.
        Rotation_000 = 4,

        COUNTERCLOCKWISE_0 = None,
        Rotation_None = None,
        Rotation_090 = RotateCCW90,
        Rotation_180 = RotateCCW180,
        Rotation_270 = RotateCCW270,
        Rotate90 = RotateCCW90,
        Rotate180 = RotateCCW180,
        Rotate270 = RotateCCW270,
    }
}

namespace Galtarix.Eclipse.Toolkit.Storage
{
    public static class ImageStorage
    {
        public static readonly object Lock = new object();

        /// <summary>The stand-in storage needs no set-up.</summary>
        public static void Initialize()
        {
        }

        public static void Terminate()
        {
        }

        public static int ConvertToOutput(string[] inputFiles, string outputFolder, OutputType outputType, int quality,
            Rotation rotation, out int totalPages, out string outputName)
        {
            return ConvertToOutputWithCompr(inputFiles, outputFolder, outputType, quality, rotation, out totalPages, out outputName, CompressionFormat.Default);
        }

        /// <summary>
        /// Writes the pages of the input files, in order, into outputFolder: one file for a multi-page
        /// type (multi-page TIFF, Group 4 TIFF, PDF, XPS), else one file a page (name_0002.ext from the
        /// second page on). outputName is the (first) file's name; quality 1-100 sets JPEG quality (0:
        /// the default). TIFF takes no, PackBits, LZW or Deflate compression; any other TIFF compression is
        /// written Deflate. Group 4 TIFF turns the pages black and white and codes them CCITT Group 4.
        /// </summary>
        public static int ConvertToOutputWithCompr(string[] inputFiles, string outputFolder, OutputType outputType, int quality,
            Rotation rotation, out int totalPages, out string outputName, CompressionFormat compression)
        {
            totalPages = 0;
            outputName = null;
            string extension = Extension(outputType);
            if (extension == null)
            {
                return ToolkitManager.StatusUnsupportedOutput;
            }
            if (inputFiles == null || inputFiles.Length == 0 || inputFiles.Any(f => !File.Exists(f)))
            {
                return ToolkitManager.StatusFileNotFound;
            }
            var pages = new List<Bitmap>();
            try
            {
                foreach (string file in inputFiles)
                {
                    foreach (var page in Imaging.ReadPages(file))
                    {
                        page.Key.RotateFlip(Flip(rotation));
                        pages.Add(Imaging.ToColorMode(page.Key, outputType == OutputType.Tiff_Group4 ? ColorMode.Bitonal : page.Value));
                        page.Key.Dispose();
                    }
                }
            }
            catch (Exception)
            {
                pages.ForEach(p => p.Dispose());
                return ToolkitManager.StatusUnreadableFile;
            }
            string baseName = Path.GetFileNameWithoutExtension(inputFiles[0]);
            outputName = baseName + extension;
            totalPages = pages.Count;
            try
            {
                string first = Path.Combine(outputFolder, outputName);
                if (outputType == OutputType.MultiTIF || outputType == OutputType.Tiff_Group4)
                {
                    TiffFile.Write(first, pages, outputType == OutputType.Tiff_Group4 ? 4 : TiffCompression(compression));
                }
                else if (outputType == OutputType.Xps)
                {
                    XpsFile.Write(first, pages);
                }
                else if (outputType == OutputType.PDF)
                {
                    PdfFile.Write(first, pages);
                }
                else
                {
                    for (int i = 0; i < pages.Count; i++)
                    {
                        string file = i == 0 ? first : Path.Combine(outputFolder, string.Format("{0}_{1:D4}{2}", baseName, i + 1, extension));
                        WritePage(file, pages[i], outputType, quality, compression);
                    }
                }
            }
            finally
            {
                pages.ForEach(p => p.Dispose());
            }
            return 0;
        }

        private static void WritePage(string file, Bitmap page, OutputType outputType, int quality, CompressionFormat compression)
        {
            switch (outputType)
            {
                case OutputType.SingleTIF:
                    TiffFile.Write(file, new[] { page }, TiffCompression(compression));
                    break;
                case OutputType.JPG:
                    var parameters = new EncoderParameters(1);
                    parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)(quality > 0 && quality <= 100 ? quality : 85));
                    page.Save(file, ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid), parameters);
                    break;
                default:
                    page.Save(file, outputType == OutputType.PNG ? ImageFormat.Png : outputType == OutputType.BMP ? ImageFormat.Bmp : ImageFormat.Gif);
                    break;
            }
        }

        internal static int TiffCompression(CompressionFormat compression)
        {
            return compression == CompressionFormat.None ? 1 : compression == CompressionFormat.PackBytes ? 32773 : compression == CompressionFormat.LZW ? 5 : 8;
        }

        private static string Extension(OutputType type)
        {
            switch (type)
            {
                case OutputType.SingleTIF:
                case OutputType.MultiTIF:
                case OutputType.Tiff_Group4:
                    return ".tif";
                case OutputType.Xps:
                    return ".xps";
                case OutputType.JPG:
                    return ".jpg";
                case OutputType.BMP:
                    return ".bmp";
                case OutputType.PNG:
                    return ".png";
                case OutputType.GIF:
                    return ".gif";
                case OutputType.PDF:
                    return ".pdf";
                default:
                    return null;
            }
        }

        private static RotateFlipType Flip(Rotation rotation)
        {
            return rotation == Rotation.RotateCCW90 ? RotateFlipType.Rotate270FlipNone
                : rotation == Rotation.RotateCCW180 ? RotateFlipType.Rotate180FlipNone
                : rotation == Rotation.RotateCCW270 ? RotateFlipType.Rotate90FlipNone : RotateFlipType.RotateNoneFlipNone;
        }
    }

    /// <summary>An XPS document: one fixed page a page image (PNG for bitonal pages, else JPEG) at its size on paper.</summary>
    internal static class XpsFile
    {
        private const string Schema = "http://schemas.microsoft.com/xps/2005/06";

        public static void Write(string path, List<Bitmap> pages)
        {
            using (Package package = Package.Open(path, FileMode.Create))
            {
                var document = new System.Text.StringBuilder("<FixedDocument xmlns=\"" + Schema + "\">");
                for (int i = 1; i <= pages.Count; i++)
                {
                    Bitmap page = pages[i - 1];
                    bool png = page.PixelFormat == PixelFormat.Format1bppIndexed;
                    PackagePart image = Part(package, "/Documents/1/Resources/Images/" + i + (png ? ".png" : ".jpg"), png ? "image/png" : "image/jpeg",
                        s => page.Save(s, png ? ImageFormat.Png : ImageFormat.Jpeg));
                    // The image carries no resolution, so it counts as 96 dpi: its box is in pixels.
                    string xml = string.Format(CultureInfo.InvariantCulture, "<FixedPage xmlns=\"{0}\" Width=\"{1}\" Height=\"{2}\" xml:lang=\"und\">"
                        + "<Path Data=\"M 0,0 L {1},0 {1},{2} 0,{2} Z\"><Path.Fill><ImageBrush ImageSource=\"{3}\" Viewbox=\"0,0,{4},{5}\" ViewboxUnits=\"Absolute\""
                        + " Viewport=\"0,0,{1},{2}\" ViewportUnits=\"Absolute\" /></Path.Fill></Path></FixedPage>",
                        Schema, page.Width * 96.0 / Imaging.Dpi(page), page.Height * 96.0 / Imaging.Dpi(page), image.Uri, page.Width, page.Height);
                    PackagePart fixedPage = Part(package, "/Documents/1/Pages/" + i + ".fpage", "application/vnd.ms-package.xps-fixedpage+xml", Text(xml));
                    fixedPage.CreateRelationship(image.Uri, TargetMode.Internal, Schema + "/required-resource");
                    document.AppendFormat("<PageContent Source=\"{0}\" />", fixedPage.Uri);
                }
                Part(package, "/Documents/1/FixedDocument.fdoc", "application/vnd.ms-package.xps-fixeddocument+xml", Text(document + "</FixedDocument>"));
                PackagePart sequence = Part(package, "/FixedDocumentSequence.fdseq", "application/vnd.ms-package.xps-fixeddocumentsequence+xml",
                    Text("<FixedDocumentSequence xmlns=\"" + Schema + "\"><DocumentReference Source=\"/Documents/1/FixedDocument.fdoc\" /></FixedDocumentSequence>"));
                package.CreateRelationship(sequence.Uri, TargetMode.Internal, Schema + "/fixedrepresentation");
            }
        }

        private static Action<Stream> Text(string xml)
        {
            return s => s.Write(System.Text.Encoding.UTF8.GetBytes(xml), 0, System.Text.Encoding.UTF8.GetByteCount(xml));
        }

        private static PackagePart Part(Package package, string uri, string contentType, Action<Stream> write)
        {
            PackagePart part = package.CreatePart(new Uri(uri, UriKind.Relative), contentType);
            using (Stream stream = part.GetStream())
            {
                write(stream);
            }
            return part;
        }
    }
}

namespace Galtarix.Eclipse.Toolkit.ImageSources
{
    /// <summary>What the import made of one file: its status and, when it was read, one sheet a page.</summary>
    public class ImportedImages
    {
        public int Status { get; internal set; }

        public Sheet[] OutputSheets { get; internal set; }
    }

    public static class ImageImport
    {
        /// <summary>
        /// Reads each file (tif, pdf, bmp, jpg, gif, png) and writes each of its pages as a
        /// single-page TIFF in outputFolder, in its own colour mode and resolution. Returns 0 when
        /// every file was read, -1 when only some were, and the failed file's status when none was.
        /// </summary>
        public static int ImportImage2SingleTif(string[] inputFiles, string outputFolder, out ImportedImages[] results)
        {
            results = inputFiles.Select(file => Import(file, outputFolder)).ToArray();
            if (results.All(r => r.Status == 0))
            {
                return 0;
            }
            return results.Any(r => r.Status == 0) ? ToolkitManager.StatusSomeFilesFailed : results.First(r => r.Status != 0).Status;
        }

        private static ImportedImages Import(string file, string outputFolder)
        {
            var result = new ImportedImages();
            if (!File.Exists(file))
            {
                result.Status = ToolkitManager.StatusFileNotFound;
                return result;
            }
            List<KeyValuePair<Bitmap, ColorMode>> pages;
            try
            {
                pages = Imaging.ReadPages(file);
            }
            catch (Exception)
            {
                result.Status = ToolkitManager.StatusUnreadableFile;
                return result;
            }
            var sheets = new List<Sheet>();
            for (int i = 0; i < pages.Count; i++)
            {
                string name = string.Format("{0}_{1}_{2:D4}.tif", Path.GetFileNameWithoutExtension(file), Guid.NewGuid().ToString("N").Substring(0, 8), i + 1);
                string path = Path.Combine(outputFolder, name);
                Pages.Image image = ScanManager.Write(pages[i].Key, pages[i].Value, path);
                Pages.Image thumbnail = Imaging.WriteThumbnail(pages[i].Key, Path.ChangeExtension(path, null) + "_T.png", pages[i].Value);
                pages[i].Key.Dispose();
                sheets.Add(new Sheet(new Page
                {
                    OutputImage = image,
                    ThumbnailImage = thumbnail,
                    InputFilePath = file,
                    InputFilePageCount = pages.Count,
                    InputFilePageNumber = i + 1,
                    VrsResults = VrsResults.Of(image),
                }) { Number = i + 1 });
            }
            result.OutputSheets = sheets.ToArray();
            return result;
        }
    }
}
