/*
 * Stand-in for the imaging toolkit's image engine (internal): reads image files into pages
 * (System.Drawing; PDF through PDFsharp, pages whose content is one image), turns pages into a
 * colour mode and a resolution, and writes TIFF through LibTiff.Net (this System.Drawing writes no
 * 1- or 8-bit and no multi-page TIFF): uncompressed, PackBits, LZW, Deflate or CCITT Group 4
 * (bitonal pages), one page or many.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using BitMiracle.LibTiff.Classic;
using Galtarix.Eclipse.Toolkit.Storage;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;

namespace Galtarix.Eclipse.Toolkit
{
    internal static class Imaging
    {
        /// <summary>Bitonal for 1 bit a pixel, grayscale for one 8-bit sample (or a gray palette), else colour.</summary>
        public static ColorMode ColorModeOf(string path, int page = 0)
        {
            if (!File.Exists(path))
            {
                return ColorMode.Color;
            }
            int[] tiff = TiffFile.BitsAndSamples(path, page);
            if (tiff != null)
            {
                return tiff[0] == 1 ? ColorMode.Bitonal : tiff[1] == 1 ? ColorMode.Grayscale : ColorMode.Color;
            }
            using (var image = System.Drawing.Image.FromFile(path))
            {
                return ColorModeOf(image);
            }
        }

        public static ColorMode ColorModeOf(System.Drawing.Image image)
        {
            if (image.PixelFormat == PixelFormat.Format1bppIndexed)
            {
                return ColorMode.Bitonal;
            }
            bool grayPalette = (image.PixelFormat & PixelFormat.Indexed) != 0
                && image.Palette.Entries.All(c => c.R == c.G && c.G == c.B);
            return grayPalette || image.PixelFormat == PixelFormat.Format16bppGrayScale ? ColorMode.Grayscale : ColorMode.Color;
        }

        /// <summary>The pages of an image file, each with its colour mode; throws when the file can't be read.</summary>
        public static List<KeyValuePair<Bitmap, ColorMode>> ReadPages(string path)
        {
            var pages = new List<KeyValuePair<Bitmap, ColorMode>>();
            if (string.Equals(Path.GetExtension(path), ".pdf", StringComparison.OrdinalIgnoreCase))
            {
                foreach (Bitmap page in PdfFile.ReadPages(path))
                {
                    pages.Add(new KeyValuePair<Bitmap, ColorMode>(page, ColorModeOf(page)));
                }
                return pages;
            }
            int[] tiff = TiffFile.BitsAndSamples(path);
            using (var image = System.Drawing.Image.FromFile(path))
            {
                bool multiPage = image.RawFormat.Equals(ImageFormat.Tiff);
                int count = multiPage ? image.GetFrameCount(FrameDimension.Page) : 1;
                for (int i = 0; i < count; i++)
                {
                    if (multiPage)
                    {
                        image.SelectActiveFrame(FrameDimension.Page, i);
                    }
                    ColorMode mode = tiff == null ? ColorModeOf(image) : ColorModeOf(path, i);
                    pages.Add(new KeyValuePair<Bitmap, ColorMode>(Copy24(image, image.Width, image.Height, Dpi(image)), mode));
                }
            }
            return pages;
        }

        /// <summary>The resolution of an image; files that carry none count as 96 dpi.</summary>
        public static float Dpi(System.Drawing.Image image)
        {
            return image.HorizontalResolution > 1 ? image.HorizontalResolution : 96;
        }

        /// <summary>The page drawn again at another resolution, so it keeps its size on paper.</summary>
        public static Bitmap Resample(Bitmap page, int dpi)
        {
            float scale = dpi / Dpi(page);
            return Copy24(page, Math.Max(1, (int)Math.Round(page.Width * scale)), Math.Max(1, (int)Math.Round(page.Height * scale)), dpi);
        }

        private static Bitmap Copy24(System.Drawing.Image image, int width, int height, float dpi)
        {
            var copy = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            copy.SetResolution(dpi, dpi);
            using (Graphics g = Graphics.FromImage(copy))
            {
                g.Clear(Color.White);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, new Rectangle(0, 0, width, height));
            }
            return copy;
        }

        /// <summary>A white page of the same size and resolution (the back of a one-sided sheet).</summary>
        /// <summary>Writes a page's thumbnail (at most 192 pixels a side) as PNG; the page's thumbnail image.</summary>
        public static Pages.Image WriteThumbnail(Bitmap page, string path, ColorMode mode)
        {
            double scale = 192.0 / Math.Max(page.Width, page.Height);
            using (var thumbnail = new Bitmap(page, Math.Max(1, (int)(page.Width * scale)), Math.Max(1, (int)(page.Height * scale))))
            {
                thumbnail.Save(path, ImageFormat.Png);
            }
            return new Pages.Image(path, mode);
        }

        public static Bitmap Blank(Bitmap like)
        {
            var blank = new Bitmap(like.Width, like.Height, PixelFormat.Format24bppRgb);
            blank.SetResolution(like.HorizontalResolution, like.VerticalResolution);
            using (Graphics g = Graphics.FromImage(blank))
            {
                g.Clear(Color.White);
            }
            return blank;
        }

        /// <summary>
        /// The page in a colour mode: colour as 24-bit, grayscale as 8-bit with a gray palette,
        /// bitonal as 1-bit (white where the luminance is at least half).
        /// </summary>
        public static Bitmap ToColorMode(Bitmap page, ColorMode mode)
        {
            var source = page.PixelFormat == PixelFormat.Format24bppRgb ? page : Copy24(page, page.Width, page.Height, Dpi(page));
            if (mode == ColorMode.Color)
            {
                return source == page ? (Bitmap)page.Clone() : source;
            }
            PixelFormat format = mode == ColorMode.Bitonal ? PixelFormat.Format1bppIndexed : PixelFormat.Format8bppIndexed;
            var result = new Bitmap(page.Width, page.Height, format);
            result.SetResolution(Dpi(page), page.VerticalResolution > 1 ? page.VerticalResolution : Dpi(page));
            ColorPalette palette = result.Palette;
            for (int i = 0; i < palette.Entries.Length; i++)
            {
                int level = mode == ColorMode.Bitonal ? i * 255 : i;
                palette.Entries[i] = Color.FromArgb(level, level, level);
            }
            result.Palette = palette;
            var rect = new Rectangle(0, 0, page.Width, page.Height);
            BitmapData from = source.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            BitmapData to = result.LockBits(rect, ImageLockMode.WriteOnly, format);
            try
            {
                var inRow = new byte[from.Stride];
                var outRow = new byte[to.Stride];
                for (int y = 0; y < page.Height; y++)
                {
                    Marshal.Copy(from.Scan0 + y * from.Stride, inRow, 0, inRow.Length);
                    Array.Clear(outRow, 0, outRow.Length);
                    for (int x = 0; x < page.Width; x++)
                    {
                        int luminance = (inRow[3 * x] * 114 + inRow[3 * x + 1] * 587 + inRow[3 * x + 2] * 299) / 1000;
                        if (mode == ColorMode.Grayscale)
                        {
                            outRow[x] = (byte)luminance;
                        }
                        else if (luminance >= 128)
                        {
                            outRow[x >> 3] |= (byte)(0x80 >> (x & 7));
                        }
                    }
                    Marshal.Copy(outRow, 0, to.Scan0 + y * to.Stride, outRow.Length);
                }
            }
            finally
            {
                source.UnlockBits(from);
                result.UnlockBits(to);
                if (source != page)
                {
                    source.Dispose();
                }
            }
            return result;
        }
    }

    /// <summary>Baseline TIFF: one strip a page, little-endian, with the resolution in dots per inch.</summary>
    internal static class TiffFile
    {
        private const ushort Short = 3, Long = 4, Rational = 5;

        /// <summary>BitsPerSample and SamplesPerPixel of a page (the first by default), or null for a file that is no TIFF.</summary>
        public static int[] BitsAndSamples(string path, int page = 0)
        {
            using (var reader = new BinaryReader(File.OpenRead(path)))
            {
                if (reader.BaseStream.Length < 8 || reader.ReadUInt16() != 0x4949 || reader.ReadUInt16() != 42)
                {
                    return null;
                }
                reader.BaseStream.Position = reader.ReadUInt32();
                for (; page > 0; page--)
                {
                    reader.BaseStream.Seek(reader.ReadUInt16() * 12, SeekOrigin.Current);
                    reader.BaseStream.Position = reader.ReadUInt32();
                }
                int bits = 1, samples = 1;
                for (int count = reader.ReadUInt16(); count > 0; count--)
                {
                    ushort tag = reader.ReadUInt16(), type = reader.ReadUInt16();
                    uint n = reader.ReadUInt32(), value = reader.ReadUInt32();
                    value = type == Short && n == 1 ? value & 0xFFFF : value;
                    if (tag == 258 && n == 1)
                    {
                        bits = (int)value;
                    }
                    else if (tag == 258)
                    {
                        bits = 8;
                    }
                    else if (tag == 277)
                    {
                        samples = (int)value;
                    }
                }
                return new[] { bits, samples };
            }
        }

        /// <summary>Writes 1-bit, 8-bit gray and 24-bit pages through LibTiff.Net; 32773 is PackBits, 5 LZW, 8 Deflate, 4 Group 4 (1-bit only), 1 none.</summary>
        public static void Write(string path, IEnumerable<Bitmap> pages, int compression)
        {
            using (Tiff tiff = Tiff.Open(path, "w"))
            {
                foreach (Bitmap page in pages)
                {
                    int bits = Math.Min(24, System.Drawing.Image.GetPixelFormatSize(page.PixelFormat));
                    tiff.SetField(TiffTag.IMAGEWIDTH, page.Width);
                    tiff.SetField(TiffTag.IMAGELENGTH, page.Height);
                    tiff.SetField(TiffTag.BITSPERSAMPLE, bits == 24 ? 8 : bits);
                    tiff.SetField(TiffTag.SAMPLESPERPIXEL, bits == 24 ? 3 : 1);
                    tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                    tiff.SetField(TiffTag.COMPRESSION, (Compression)compression);
                    tiff.SetField(TiffTag.PHOTOMETRIC, bits == 24 ? Photometric.RGB : Photometric.MINISBLACK);
                    tiff.SetField(TiffTag.ROWSPERSTRIP, page.Height);
                    tiff.SetField(TiffTag.XRESOLUTION, page.HorizontalResolution);
                    tiff.SetField(TiffTag.YRESOLUTION, page.VerticalResolution);
                    tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
                    List<byte[]> rows = Rows(page, bits);
                    for (int y = 0; y < rows.Count; y++)
                    {
                        tiff.WriteScanline(rows[y], y);
                    }
                    tiff.WriteDirectory();
                }
            }
        }

        private static List<byte[]> Rows(Bitmap page, int bits)
        {
            var rows = new List<byte[]>();
            int length = (page.Width * bits + 7) / 8;
            BitmapData d = page.LockBits(new Rectangle(Point.Empty, page.Size), ImageLockMode.ReadOnly, page.PixelFormat);
            try
            {
                for (int y = 0; y < page.Height; y++)
                {
                    var row = new byte[length];
                    Marshal.Copy(d.Scan0 + y * d.Stride, row, 0, length);
                    for (int x = 0; bits == 24 && x < length; x += 3)
                    {
                        byte blue = row[x];
                        row[x] = row[x + 2];
                        row[x + 2] = blue;
                    }
                    rows.Add(row);
                }
            }
            finally
            {
                page.UnlockBits(d);
            }
            return rows;
        }
    }

    /// <summary>PDF pages of one image each, written and read through PDFsharp.</summary>
    internal static class PdfFile
    {
        /// <summary>Bitonal pages go in losslessly, the others as JPEG.</summary>
        public static void Write(string path, IEnumerable<Bitmap> pages)
        {
            using (var document = new PdfDocument())
            {
                foreach (Bitmap page in pages)
                {
                    var stream = new MemoryStream();
                    page.Save(stream, page.PixelFormat == PixelFormat.Format1bppIndexed ? ImageFormat.Png : ImageFormat.Jpeg);
                    stream.Position = 0;
                    using (XImage image = XImage.FromStream(stream))
                    {
                        PdfPage pdfPage = document.AddPage();
                        pdfPage.Width = XUnit.FromPoint(page.Width * 72.0 / Imaging.Dpi(page));
                        pdfPage.Height = XUnit.FromPoint(page.Height * 72.0 / Imaging.Dpi(page));
                        using (XGraphics gfx = XGraphics.FromPdfPage(pdfPage))
                        {
                            gfx.DrawImage(image, 0, 0, pdfPage.Width.Point, pdfPage.Height.Point);
                        }
                    }
                }
                document.Save(path);
            }
        }

        /// <summary>
        /// The image of each page: JPEG ones as they are, others from their samples (gray, RGB or
        /// indexed, 1 or 8 bits). Throws for a page that holds no such image.
        /// </summary>
        public static List<Bitmap> ReadPages(string path)
        {
            var pages = new List<Bitmap>();
            using (PdfDocument document = PdfReader.Open(path, PdfDocumentOpenMode.Import))
            {
                foreach (PdfPage page in document.Pages)
                {
                    PdfDictionary xObjects = page.Resources.Elements.GetDictionary("/XObject");
                    PdfDictionary image = xObjects == null ? null : xObjects.Elements.Keys
                        .Select(k => xObjects.Elements.GetDictionary(k))
                        .FirstOrDefault(d => d != null && d.Elements.GetName("/Subtype") == "/Image");
                    if (image == null)
                    {
                        throw new InvalidDataException("A page of " + path + " holds no image.");
                    }
                    Bitmap bitmap = Decode(image);
                    float dpi = (float)(bitmap.Width * 72.0 / page.Width.Point);
                    bitmap.SetResolution(dpi, dpi);
                    pages.Add(bitmap);
                }
            }
            return pages;
        }

        private static Bitmap Decode(PdfDictionary image)
        {
            PdfItem filter = image.Elements["/Filter"];
            if (filter != null && filter.ToString().Contains("/DCTDecode"))
            {
                return new Bitmap(new MemoryStream(image.Stream.Value));
            }
            if (filter != null && !filter.ToString().Contains("/FlateDecode"))
            {
                throw new InvalidDataException("Unsupported image filter " + filter);
            }
            int width = image.Elements.GetInteger("/Width"), height = image.Elements.GetInteger("/Height");
            int bits = image.Elements.GetInteger("/BitsPerComponent");
            PdfItem space = Resolve(image.Elements["/ColorSpace"]);
            byte[] palette = null;
            int components = 1;
            if (space is PdfArray && ((PdfArray)space).Elements.GetName(0) == "/Indexed")
            {
                var indexed = (PdfArray)space;
                PdfItem lookup = Resolve(indexed.Elements[3]);
                palette = lookup is PdfDictionary ? ((PdfDictionary)lookup).Stream.UnfilteredValue
                    : Encoding.GetEncoding(28591).GetBytes(((PdfString)lookup).Value);
                if (Resolve(indexed.Elements[1]).ToString() != "/DeviceRGB")
                {
                    throw new InvalidDataException("Unsupported palette " + indexed.Elements[1]);
                }
            }
            else if (space != null && space.ToString() == "/DeviceRGB")
            {
                components = 3;
            }
            else if (space == null || space.ToString() != "/DeviceGray")
            {
                throw new InvalidDataException("Unsupported colour space " + space);
            }
            if (bits != 8 && !(bits == 1 && components == 1))
            {
                throw new InvalidDataException("Unsupported sample size " + bits);
            }
            byte[] samples = filter == null ? image.Stream.Value : image.Stream.UnfilteredValue;
            PixelFormat format = components == 3 ? PixelFormat.Format24bppRgb : bits == 1 ? PixelFormat.Format1bppIndexed : PixelFormat.Format8bppIndexed;
            var bitmap = new Bitmap(width, height, format);
            if (components == 1)
            {
                ColorPalette entries = bitmap.Palette;
                for (int i = 0; i < entries.Entries.Length; i++)
                {
                    int gray = bits == 1 ? i * 255 : i;
                    entries.Entries[i] = palette != null && 3 * i + 2 < palette.Length
                        ? Color.FromArgb(palette[3 * i], palette[3 * i + 1], palette[3 * i + 2])
                        : Color.FromArgb(gray, gray, gray);
                }
                bitmap.Palette = entries;
            }
            int rowLength = (width * bits * components + 7) / 8;
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, format);
            try
            {
                var row = new byte[rowLength];
                for (int y = 0; y < height; y++)
                {
                    Array.Copy(samples, y * rowLength, row, 0, rowLength);
                    for (int x = 0; components == 3 && x < rowLength; x += 3)
                    {
                        byte red = row[x];
                        row[x] = row[x + 2];
                        row[x + 2] = red;
                    }
                    Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, rowLength);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }

        private static PdfItem Resolve(PdfItem item)
        {
            return item is PdfReference ? ((PdfReference)item).Value : item;
        }
    }
}
