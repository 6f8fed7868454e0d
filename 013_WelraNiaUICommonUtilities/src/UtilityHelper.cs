using System;
using System.IO;
using System.Text.RegularExpressions;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Storage;
using KPMAPI;
using WelraNia.UI.Common.Utilities;

namespace WelraNia.Common
{
    /// <summary>
    /// Helpers shared by the applications: output file types and their extensions, the
    /// compression menu items, message texts, paths and web links.
    /// </summary>
    public static class UtilityHelper
    {
        private const string c_CompressionItemPrefix = "barButtonItem_Home_File_Type_";

        /// <summary>
        /// The output type for a file extension or type name such as "tif", "PDF" or "jpeg".
        /// </summary>
        public static OutputType GetOutputType(string fileType)
        {
            switch ((fileType ?? string.Empty).Trim().TrimStart('.').ToLowerInvariant())
            {
                case "tif":
                    return OutputType.SingleTIF;
                case "tiff":
                    return OutputType.MultiTIF;
                case "pdf":
                    return OutputType.PDF;
                case "jpg":
                case "jpeg":
                    return OutputType.JPG;
                case "png":
                    return OutputType.PNG;
                case "bmp":
                    return OutputType.BMP;
                case "gif":
                    return OutputType.GIF;
                case "txt":
                    return OutputType.Text;
                case "xps":
                    return OutputType.Xps;
                default:
                    // Else the name of an output type, such as "XPdfa" or "Tiff_Group4".
                    string name = Array.Find(Enum.GetNames(typeof(OutputType)), n => string.Equals(n, fileType, StringComparison.OrdinalIgnoreCase));
                    return name != null ? (OutputType)Enum.Parse(typeof(OutputType), name) : OutputType.eUNKNOWN;
            }
        }

        /// <summary>
        /// The file extension, without the dot, of the files written for an output type.
        /// </summary>
        public static string GetFileTypeExtension(OutputType outputType)
        {
            switch (outputType)
            {
                case OutputType.SingleTIF:
                case OutputType.MultiTIF:
                case OutputType.Tiff_Group4:
                case OutputType.OfficeMetadataTiff:
                    return "tif";
                case OutputType.JPG:
                    return "jpg";
                case OutputType.BMP:
                    return "bmp";
                case OutputType.PNG:
                    return "png";
                case OutputType.GIF:
                    return "gif";
                case OutputType.Text:
                    return "txt";
                case OutputType.Xps:
                    return "xps";
                case OutputType.MZB:
                    return "mzb";
                case OutputType.icon:
                    return "ico";
                case OutputType.PDF:
                case OutputType.Pdfa:
                case OutputType.XPdf:
                case OutputType.XPdfa:
                    return "pdf";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The compression that a compression menu item stands for, read from the item's name.
        /// </summary>
        public static CompressionFormat GetCompressionFormat(string itemName)
        {
            string name = itemName ?? string.Empty;
            int index = name.LastIndexOf(c_CompressionItemPrefix, StringComparison.Ordinal);
            CompressionFormat format;
            if (index >= 0 && Enum.TryParse(name.Substring(index + c_CompressionItemPrefix.Length), out format))
            {
                return format;
            }
            return CompressionFormat.Default;
        }

        /// <summary>
        /// The name of the compression menu item for a compression.
        /// </summary>
        public static string GetCompressionFormatItemUIName(CompressionFormat format)
        {
            return c_CompressionItemPrefix + format;
        }

        /// <summary>
        /// A message as it is shown to the user: trimmed, and ending with a full stop.
        /// </summary>
        public static string BuildMessageBasedOnRule(string message)
        {
            string text = (message ?? string.Empty).Trim();
            if (text.Length > 0 && ".!?。".IndexOf(text[text.Length - 1]) < 0)
            {
                text += ".";
            }
            return text;
        }

        /// <summary>
        /// A message of the form "code - text" without its code.
        /// </summary>
        public static string BuildMessageWithoutErrorNumber(string message)
        {
            return Regex.Replace(message ?? string.Empty, @"^\s*-?\d+\s*-\s*", string.Empty);
        }

        /// <summary>
        /// Compares two folder paths by their full form, without trailing separators; 0 means the
        /// same folder.
        /// </summary>
        public static int CompareFolderPaths(string path1, string path2, bool caseSensitive)
        {
            return string.Compare(NormalizeFolder(path1), NormalizeFolder(path2),
                caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
        }

        private static string NormalizeFolder(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }
            return Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        /// <summary>
        /// Moves a file, replacing the target when it exists.
        /// </summary>
        public static void MoveFile(string sourceFileName, string destFileName)
        {
            if (File.Exists(destFileName))
            {
                File.Delete(destFileName);
            }
            File.Move(sourceFileName, destFileName);
        }

        /// <summary>
        /// The tool tip of a page in the viewer: its file name, pixel size and colour.
        /// </summary>
        public static string PageTooltip(Page page)
        {
            if (page == null || page.OutputImage == null)
            {
                return string.Empty;
            }
            Galtarix.Eclipse.Toolkit.Pages.Image image = page.OutputImage;
            return string.Format("{0}{1}{2} x {3}{1}{4}", Path.GetFileName(image.Filename), Environment.NewLine,
                image.SizeInPixels.Width, image.SizeInPixels.Height, image.ColorMode);
        }

        /// <summary>
        /// Opens a product web page in the browser; the address of the "learn more" page comes
        /// from the product's ini file.
        /// </summary>
        public static void ShowGaltarixUrl(GaltarixUrl url)
        {
            switch (url)
            {
                case GaltarixUrl.LearnMore:
                    Commons.OpenURL(Commons.GetLearnMoreUrl(Path.Combine(Commons.InstallationDirectory, KPM.szGALTARIX200)));
                    break;
            }
        }
    }
}
