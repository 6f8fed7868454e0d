/*
 * Stand-in for the imaging toolkit's image storage (turns page files into the output file types;
 * writes Group 4 TIFF with its own CCITT T.6 coder and XPS as a package of fixed pages, one page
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
        /// the default). TIFF takes no, PackBits or Deflate compression; any other TIFF compression is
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
                    TiffFile.Write(first, pages, outputType == OutputType.Tiff_Group4 ? Group4.Compression : TiffCompression(compression));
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
            return compression == CompressionFormat.None ? 1 : compression == CompressionFormat.PackBytes ? 32773 : 8;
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

    /// <summary>CCITT Group 4 (T.6) coding of bitonal pages, white as 0 (TIFF compression 4).</summary>
    internal static class Group4
    {
        public const int Compression = 4;

        // The run-length codes of T.4: terminating codes 0-63, then make-up codes 64-2560 a step of 64.
        private const string Extended = " 00000001000 00000001100 00000001101 000000010010 000000010011 000000010100 000000010101"
            + " 000000010110 000000010111 000000011100 000000011101 000000011110 000000011111";

        private static readonly string[][] Runs =
        {
            ("00110101 000111 0111 1000 1011 1100 1110 1111 10011 10100 00111 01000 001000 000011 110100 110101"
            + " 101010 101011 0100111 0001100 0001000 0010111 0000011 0000100 0101000 0101011 0010011 0100100 0011000"
            + " 00000010 00000011 00011010 00011011 00010010 00010011 00010100 00010101 00010110 00010111 00101000"
            + " 00101001 00101010 00101011 00101100 00101101 00000100 00000101 00001010 00001011 01010010 01010011"
            + " 01010100 01010101 00100100 00100101 01011000 01011001 01011010 01011011 01001010 01001011 00110010"
            + " 00110011 00110100 11011 10010 010111 0110111 00110110 00110111 01100100 01100101 01101000 01100111"
            + " 011001100 011001101 011010010 011010011 011010100 011010101 011010110 011010111 011011000 011011001"
            + " 011011010 011011011 010011000 010011001 010011010 011000 010011011" + Extended).Split(' '),
            ("0000110111 010 11 10 011 0011 0010 00011 000101 000100 0000100 0000101 0000111 00000100 00000111"
            + " 000011000 0000010111 0000011000 0000001000 00001100111 00001101000 00001101100 00000110111 00000101000"
            + " 00000010111 00000011000 000011001010 000011001011 000011001100 000011001101 000001101000 000001101001"
            + " 000001101010 000001101011 000011010010 000011010011 000011010100 000011010101 000011010110 000011010111"
            + " 000001101100 000001101101 000011011010 000011011011 000001010100 000001010101 000001010110 000001010111"
            + " 000001100100 000001100101 000001010010 000001010011 000000100100 000000110111 000000111000 000000100111"
            + " 000000101000 000001011000 000001011001 000000101011 000000101100 000001011010 000001100110 000001100111"
            + " 0000001111 000011001000 000011001001 000001011011 000000110011 000000110100 000000110101 0000001101100"
            + " 0000001101101 0000001001010 0000001001011 0000001001100 0000001001101 0000001110010 0000001110011"
            + " 0000001110100 0000001110101 0000001110110 0000001110111 0000001010010 0000001010011 0000001010100"
            + " 0000001010101 0000001011010 0000001011011 0000001100100 0000001100101" + Extended).Split(' '),
        };

        // Vertical mode codes for a1 - b1 from -3 to 3.
        private static readonly string[] Vertical = { "0000010", "000010", "010", "1", "011", "000011", "0000011" };

        /// <summary>The page's rows coded against the row above (white above the first), ending with EOFB.</summary>
        public static byte[] Encode(Bitmap page)
        {
            var output = new MemoryStream();
            int bits = 0, count = 0;
            Action<string> put = code =>
            {
                foreach (char c in code)
                {
                    bits = (bits << 1) | (c - '0');
                    if (++count == 8)
                    {
                        output.WriteByte((byte)bits);
                        bits = count = 0;
                    }
                }
            };
            Action<int, int> run = (length, color) =>
            {
                for (; length >= 2624; length -= 2560)
                {
                    put(Runs[color][103]);
                }
                if (length >= 64)
                {
                    put(Runs[color][63 + length / 64]);
                    length %= 64;
                }
                put(Runs[color][length]);
            };
            int width = page.Width;
            var row = new byte[(width + 7) / 8];
            var reference = new List<int> { width, width, width };
            BitmapData data = page.LockBits(new Rectangle(Point.Empty, page.Size), ImageLockMode.ReadOnly, PixelFormat.Format1bppIndexed);
            try
            {
                for (int y = 0; y < page.Height; y++)
                {
                    System.Runtime.InteropServices.Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
                    List<int> line = Changes(row, width);
                    int a0 = -1, color = 0;
                    while (a0 < width)
                    {
                        int a1 = line[After(line, a0)];
                        int k = After(reference, a0);
                        k += (k & 1) == color ? 0 : 1;
                        int b1 = reference[k], b2 = reference[k + 1];
                        if (b2 < a1)
                        {
                            put("0001");
                            a0 = b2;
                        }
                        else if (Math.Abs(a1 - b1) <= 3)
                        {
                            put(Vertical[a1 - b1 + 3]);
                            a0 = a1;
                            color ^= 1;
                        }
                        else
                        {
                            int a2 = line[After(line, a1)];
                            put("001");
                            run(a1 - Math.Max(a0, 0), color);
                            run(a2 - a1, color ^ 1);
                            a0 = a2;
                        }
                    }
                    reference = line;
                }
            }
            finally
            {
                page.UnlockBits(data);
            }
            put("000000000001000000000001");
            put(count > 0 ? new string('0', 8 - count) : string.Empty);
            return output.ToArray();
        }

        /// <summary>Where the colour changes along a row (white before it; a set bit is white), then the width three times.</summary>
        private static List<int> Changes(byte[] row, int width)
        {
            var changes = new List<int>();
            bool black = false;
            for (int x = 0; x < width; x++)
            {
                if (((row[x >> 3] & (0x80 >> (x & 7))) == 0) != black)
                {
                    changes.Add(x);
                    black = !black;
                }
            }
            changes.AddRange(new[] { width, width, width });
            return changes;
        }

        /// <summary>The index of the first change right of x (of the last, the width, when there is none).</summary>
        private static int After(List<int> changes, int x)
        {
            int i = changes.BinarySearch(x + 1);
            for (i = Math.Min(i < 0 ? ~i : i, changes.Count - 1); i > 0 && changes[i - 1] > x; i--)
            {
            }
            return i;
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
