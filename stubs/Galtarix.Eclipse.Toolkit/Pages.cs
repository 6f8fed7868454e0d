/*
 * Stand-in for the imaging toolkit's page model: a Page holds the image files made for one side
 * of a sheet (master, output, thumbnail); a Sheet holds the front and back pages of one sheet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Galtarix.Eclipse.Toolkit.Pages
{
    public class Image : ISerialize
    {
        public Image()
        {
        }

        public Image(string filename, ColorMode colorMode)
        {
            Filename = filename;
            ColorMode = colorMode;
        }

        /// <summary>An image of a file, its colour mode read from the file.</summary>
        public Image(string filename)
            : this(filename, Imaging.ColorModeOf(filename))
        {
        }

        public string Filename { get; set; }

        public string Pathname
        {
            get { return Filename; }
            set { Filename = value; }
        }

        /// <summary>Moves the file to the new name (replacing a file there), which this image then stands for.</summary>
        public void Rename(string newPathname)
        {
            if (File.Exists(newPathname))
            {
                File.Delete(newPathname);
            }
            File.Move(Filename, newPathname);
            Filename = newPathname;
        }

        public ColorMode ColorMode { get; set; }

        private Size m_SizeInPixels;

        /// <summary>The pixel size, read from the file when it was not set.</summary>
        public Size SizeInPixels
        {
            get
            {
                if (m_SizeInPixels.IsEmpty && File.Exists(Filename))
                {
                    using (var img = System.Drawing.Image.FromFile(Filename))
                    {
                        m_SizeInPixels = img.Size;
                    }
                }
                return m_SizeInPixels;
            }
            set { m_SizeInPixels = value; }
        }

        /// <summary>The image as a bitmap read from its file (the file stays unlocked), or null.</summary>
        public Bitmap Bitmap
        {
            get
            {
                if (!File.Exists(Filename))
                {
                    return null;
                }
                using (var img = System.Drawing.Image.FromFile(Filename))
                {
                    return new Bitmap(img);
                }
            }
        }

        /// <summary>Copies the file to a new name, which this image then stands for.</summary>
        public void Copy(string newFilename)
        {
            if (string.IsNullOrEmpty(newFilename) || !File.Exists(Filename))
            {
                return;
            }
            File.Copy(Filename, newFilename, true);
            Filename = newFilename;
        }

        /// <summary>Drops what the image holds in memory; the stand-in keeps nothing there.</summary>
        public void DeleteData()
        {
            m_SizeInPixels = Size.Empty;
        }

        public void DeleteFile()
        {
            if (File.Exists(Filename))
            {
                File.Delete(Filename);
            }
        }

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("Filename", Filename);
            serializer.Write("ColorMode", ColorMode);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            Filename = deserializer.Read<string>("Filename");
            ColorMode = deserializer.Read<ColorMode>("ColorMode");
        }
    }

    public class Page : ISerialize
    {
        public enum Type { Front, Back }

        public object Tag { get; set; }

        /// <summary>The side of the sheet the page is.</summary>
        public Type TypeOf { get; set; }

        /// <summary>What the toolkit found on the page's output image, or null before it was made.</summary>
        public VrsResults VrsResults { get; set; }

        /// <summary>The file the page was read from, its page count and this page's number in it (from 1).</summary>
        public string InputFilePath { get; set; }
        public int InputFilePageCount { get; set; }
        public int InputFilePageNumber { get; set; }

        /// <summary>0, or the status of what went wrong making the page, and its text.</summary>
        public int Status { get; set; }
        public string StatusMessage { get; set; }

        public Image MasterImage { get; set; }

        public Image OutputImage { get; set; }

        public Image ThumbnailImage { get; set; }

        /// <summary>The images the page holds, master first.</summary>
        public IEnumerable<Image> Images
        {
            get
            {
                foreach (Image image in new[] { MasterImage, OutputImage, ThumbnailImage })
                {
                    if (image != null)
                    {
                        yield return image;
                    }
                }
            }
        }

        /// <summary>A page with copies of the image records; the files stay shared until copied.</summary>
        public Page Clone()
        {
            return new Page
            {
                MasterImage = CloneImage(MasterImage),
                OutputImage = CloneImage(OutputImage),
                ThumbnailImage = CloneImage(ThumbnailImage),
            };
        }

        private static Image CloneImage(Image image)
        {
            return image == null ? null : new Image(image.Filename, image.ColorMode);
        }

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("MasterImage", MasterImage);
            serializer.Write("OutputImage", OutputImage);
            serializer.Write("ThumbnailImage", ThumbnailImage);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            MasterImage = deserializer.Read<Image>("MasterImage");
            OutputImage = deserializer.Read<Image>("OutputImage");
            ThumbnailImage = deserializer.Read<Image>("ThumbnailImage");
        }

        /// <summary>Where the page stands in automatic profiling: processed (open, start) or classified (close).</summary>
        public enum AutoProfileState
        {
            open = 0,
            start = 1,
            close = 2,
            /// <summary>The page is to be classified first (its classifier image made and classified), then processed.</summary>
            ForceAutoProfile = 3,
        }

        public AutoProfileState AutoProfileStateOf { get; set; }

        /// <summary>What kind of image a page is made from; the stand-in knows flat sheets only.</summary>
        public enum ImageType { FlatSheet }

        public Page()
        {
        }

        /// <summary>A page made from an image as its master image.</summary>
        public Page(Image masterImage, ImageType imageType)
        {
            MasterImage = masterImage;
        }

        /// <summary>The image the page is classified by in automatic profiling, its score and the class found (null for none).</summary>
        public Image ClassifierImage { get; set; }
        public int ClassifierScore { get; set; }
        public string ClassifierClassName { get; set; }

        /// <summary>The VRS command settings the page is processed with.</summary>
        public VrsCmdSettings VrsCmdSettings { get; set; }

        /// <summary>The scanner the page came from (empty for an imported page).</summary>
        public string ScannerName { get; set; } = string.Empty;

        /// <summary>Whether the page was found blank; the stand-in finds no blank pages.</summary>
        public bool IsBlank { get; set; }
    }

    public class Sheet
    {
        public Sheet()
        {
        }

        public Sheet(Page front, Page back = null)
        {
            Front = front;
            Back = back;
        }

        public int Number { get; set; }

        public Page Front { get; set; }

        public Page Back { get; set; }

        public IList<Page> Pages
        {
            get { return new[] { Front, Back }.Where(p => p != null).ToList(); }
        }

        /// <summary>How long the scanner took for the sheet (zero for an imported one).</summary>
        internal TimeSpan ScanDuration { get; set; }

        /// <summary>Drops what the sheet's images hold in memory; their files stay.</summary>
        public void ReleaseData()
        {
            foreach (Image image in Pages.SelectMany(p => p.Images))
            {
                image.DeleteData();
            }
        }

        /// <summary>What the VRS server answered for the sheet (VrsServerComponent), or null.</summary>
        public VrsResponse VrsResponse { get; set; }

        /// <summary>Drops what the sheet holds in memory, as ReleaseData; its files stay.</summary>
        public void DeleteData()
        {
            ReleaseData();
        }

        /// <summary>The dynamic size option the sheet is processed with, and the one it came with.</summary>
        public DSO _DSO { get; set; }
        public DSO _original_DSO { get; set; }
    }

    /// <summary>The dynamic size option of a sheet's page size: a host's value, which the stand-in engine does not apply.</summary>
    public enum DSO
    {
    }
}
