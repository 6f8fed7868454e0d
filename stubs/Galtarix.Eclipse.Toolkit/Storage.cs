/*
 * Stand-in for the imaging toolkit's image storage (turns page files into the output file types)
 * and image import (reads image files into sheets of single-page TIFFs). Statuses are the
 * toolkit's: 0 for success, a negative code otherwise (ToolkitManager.StatusToErrorText).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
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
        /// type (multi-page TIFF, PDF), else one file a page (name_0002.ext from the second page on).
        /// outputName is the (first) file's name; quality 1-100 sets JPEG quality (0: the default).
        /// TIFF takes no, PackBits, LZW or Deflate compression; any other TIFF compression is written Deflate.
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
                        pages.Add(Imaging.ToColorMode(page.Key, page.Value));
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
                if (outputType == OutputType.MultiTIF)
                {
                    TiffFile.Write(first, pages, TiffCompression(compression));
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
                    return ".tif";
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
