/*
 * Stand-in for the OCR profile schema of Galtarix.Vrs.OcrProfile.Serialization: the profile types,
 * their properties (the names and types that the COM wrappers of 022 forward to), the profile type
 * enum and the OCR language. ProfilesStorageMgr.cs keeps them in an XML file.
 */
using System;

namespace Galtarix.Vrs.OcrProfile.Serialization
{
    /// <summary>
    /// Each concrete profile's constructor sets ProfileType to its own kind, so a new
    /// DocxOcrProfile reports Docx, and every profile starts with an empty language array rather
    /// than null. OcrLanguage.CompareTo compares names ordinally and without regard to case, falls
    /// back to LID only on equal names, and ranks anything that isn't an OcrLanguage, null
    /// included, below the language.
    /// </summary>
    public enum ProfileType
    {
        Unknown = -1,
        Docx = 0,
        Pdf,
        Pptx,
        Xlsx
    }

    /// <summary>An OCR language; languages sort by name, then by language id.</summary>
    public class OcrLanguage : IComparable
    {
        public int ClassVersion { get; set; } = 1;
        public int LID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public int CompareTo(object obj)
        {
            OcrLanguage other = obj as OcrLanguage;
            if (other == null)
                return 1;
            int n = string.Compare(Name, other.Name, StringComparison.OrdinalIgnoreCase);
            return n != 0 ? n : LID.CompareTo(other.LID);
        }
    }

    /// <summary>What the four profile types share.</summary>
    public abstract class OcrProfile
    {
        public int ClassVersion { get; set; } = 1;
        public string Name { get; set; }
        public ProfileType ProfileType { get; set; }
        public int EnginePerformance { get; set; }
        public bool OcrEnabled { get; set; }
        public OcrLanguage[] OcrLanguages { get; set; } = new OcrLanguage[0];
        public string DocAuthor { get; set; }
        public string DocCategory { get; set; }
        public string DocComments { get; set; }
        public string DocCompany { get; set; }
        public string DocKeywords { get; set; }
        public string DocManager { get; set; }
        public string DocSubject { get; set; }
        public string DocTitle { get; set; }
        public int Pictures { get; set; }
        public int RetainColor { get; set; }
        public int TextDirection { get; set; }
        public int TextType { get; set; }
        public string CodePage { get; set; }
        public bool SystemCodePage { get; set; }
        public int ImageRotation { get; set; }
        public int ImageResolutionEnhancement { get; set; }
        public bool LineNumberingZones { get; set; }
    }

    public class DocxOcrProfile : OcrProfile
    {
        public DocxOcrProfile() { ProfileType = ProfileType.Docx; }

        public bool RemovePictures { get; set; }
        public bool LineBreaks { get; set; }
        public bool PageBreaks { get; set; }
        public int OutputMode { get; set; }
        public bool Bullets { get; set; }
        public bool CharColors { get; set; }
        public bool CharScaling { get; set; }
        public bool CharSpacing { get; set; }
        public bool ColumnBreaks { get; set; }
        public bool ConsolidatePages { get; set; }
        public bool Crossrefs { get; set; }
        public bool DropCaps { get; set; }
        public bool FieldCodes { get; set; }
        public int HeadersFooters { get; set; }
        public bool PageColor { get; set; }
        public bool RuleLines { get; set; }
        public int SplitMaxPages { get; set; }
        public int SplitMaxSize { get; set; }
        public bool Styles { get; set; }
        public int Tables { get; set; }
        public bool Tabs { get; set; }
    }

    public class PdfOcrProfile : OcrProfile
    {
        public PdfOcrProfile() { ProfileType = ProfileType.Pdf; }

        public bool AllowCopyExtract { get; set; }
        public bool AllowModify { get; set; }
        public bool AllowPrint { get; set; }
        public string OpenPassword { get; set; }
        public string PermissionPassword { get; set; }
        public int PictureColor { get; set; }
        public int Compatibility { get; set; }
        public int ColorImageQuality { get; set; }
        public int BlackAndWhiteCompression { get; set; }
        public int ColorAndGrayscaleCompression { get; set; }
        public int PageContent { get; set; }
        public int SecurityMode { get; set; }
    }

    public class PptxOcrProfile : OcrProfile
    {
        public PptxOcrProfile() { ProfileType = ProfileType.Pptx; }

        public bool Bullets { get; set; }
        public bool CharColors { get; set; }
        public int HeadersFooters { get; set; }
        public int OutputMode { get; set; }
        public bool LineBreaks { get; set; }
        public bool PageBreaks { get; set; }
        public bool RemovePictures { get; set; }
        public int SplitMaxPages { get; set; }
        public int SplitMaxSize { get; set; }
        public bool Styles { get; set; }
        public int Tables { get; set; }
        public bool Tabs { get; set; }
    }

    public class XlsxOcrProfile : OcrProfile
    {
        public XlsxOcrProfile() { ProfileType = ProfileType.Xlsx; }

        public bool PageColor { get; set; }
        public string OverviewSheetName { get; set; }
        public string SheetNamePrefix { get; set; }
        public bool Bullets { get; set; }
        public int HeadersFooters { get; set; }
        public bool PageBreaks { get; set; }
        public bool RemovePictures { get; set; }
        public int SplitMaxPages { get; set; }
        public int SplitMaxSize { get; set; }
    }
}
