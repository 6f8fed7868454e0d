/*
 * Translates OCR settings in both directions between the COM interface objects (IOcrLanguage,
 * IDocxOcrProfile, IPdfOcrProfile, IPptxOcrProfile, IXlsxOcrProfile and their concrete classes)
 * and the model types under the Serialization alias. Each format has a reader that copies every
 * interface property into a new serialization object and a writer that builds a concrete COM class
 * from a serialization object. Both directions send the language list through the collection
 * helpers and the profile type through the two enum mappers. Languages read from COM are filtered
 * and sorted before storage, while languages written to COM keep their stored order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Serialization = Galtarix.Vrs.OcrProfile.Serialization;


namespace Galtarix.Vrs.OcrProfileCom
{
    /// <summary>
    /// The attribute keeps this type out of COM exposure, and it is internal as well, so only code
    /// in this assembly can create it.
    /// </summary>
    [ComVisible(false)]
    internal class OcrProfileHelper
    {

        /// <summary>
        /// There are no fields to set up. Every method works only on its arguments, so one instance
        /// can serve any number of conversions, in either direction and in any order.
        /// </summary>
        public OcrProfileHelper()
        { }

        // OcrLanguage

        public Serialization.OcrLanguage ConvertFromComLanguage(IOcrLanguage comLang)
        {
            // A null COM language converts to null. The COM property LangID is copied into the
            // serialization field LID, and the other three properties keep their names.
            Serialization.OcrLanguage lang = null;
            if (comLang != null)
                lang = new Serialization.OcrLanguage() { ClassVersion = comLang.ClassVersion, Name = comLang.Name, Description = comLang.Description, LID = comLang.LangID };
            // When given null, this returns null, so a caller adding the result to a list would
            // add a null entry. ConvertFromComLanguages avoids that by testing the type before
            // calling here.
            return lang;
        }

        /// <summary>
        /// Walks the COM collection by plain enumeration and keeps only the items that implement
        /// IOcrLanguage. Anything else is dropped silently, so the returned list can be shorter
        /// than the collection.
        /// </summary>
        public List<Serialization.OcrLanguage> ConvertFromComLanguages(IDorvolinVrsCollection comLangColl)
        {
            // The list is created before the null test so that every path returns a list and never
            // null. This lets the profile readers read Count and call ToArray without checks.
            List<Serialization.OcrLanguage> langs = new List<Serialization.OcrLanguage>();
            if (comLangColl != null)
            {
                foreach (object obj in comLangColl)
                {
                    // The type test also rejects null entries, because the is operator returns
                    // false for null. So ConvertFromComLanguage never receives null here, and the
                    // list holds no null elements.
                    if (obj is IOcrLanguage)
                    {
                        IOcrLanguage comLang = (IOcrLanguage)obj;
                        Serialization.OcrLanguage lang = ConvertFromComLanguage(comLang);
                        langs.Add(lang);
                    }
                }
            }
            return langs;
        }

        /// <summary>
        /// Reverse of ConvertFromComLanguage: LID goes back into LangID, and a null argument
        /// returns null.
        /// </summary>
        public IOcrLanguage ConvertToComLanguage(Serialization.OcrLanguage lang)
        {
            IOcrLanguage comLang = null;
            // Casting to object forces a reference comparison, so any equality operator overloaded
            // on the serialization type is not called for this null test.
            if ((object)lang != null)
                comLang = new OcrLanguage() { ClassVersion = lang.ClassVersion, Name = lang.Name, Description = lang.Description, LangID = lang.LID };
            return comLang;
        }

        /// <summary>
        /// Always returns a new collection, and a null array gives an empty one. Elements are added
        /// in array order, with no sorting or type filtering. A null element converts to null and
        /// is still handed to Add.
        /// </summary>
        public IDorvolinVrsCollection ConvertToComLanguages(Serialization.OcrLanguage[] langs)
        {
            // Created before the null test, so the profile writers always have a collection object
            // to assign to Languages.
            IDorvolinVrsCollection comLangs = new DorvolinVrsCollection();
            if (langs != null)
            {
                foreach (Serialization.OcrLanguage lang in langs)
                {
                    IOcrLanguage comLang = ConvertToComLanguage(lang);
                    comLangs.Add(comLang);
                }
            }
            return comLangs;
        }

        // ProfileType

        public ProfileType ConvertToComProfileType(Serialization.ProfileType eProfileType)
        {
            // Starts at Unknown, so any value other than the four named formats maps to Unknown,
            // including Unknown itself.
            ProfileType comProfileType = ProfileType.Unknown;
            // The mapping matches members by name across the two enum types, so the underlying
            // numbers of the two enums do not have to agree. A format added to either enum needs a
            // branch here and in ConvertFromComProfileType, or it turns into Unknown.
            if (eProfileType == Serialization.ProfileType.Docx)
                comProfileType = ProfileType.Docx;
            else if (eProfileType == Serialization.ProfileType.Pdf)
                comProfileType = ProfileType.Pdf;
            else if (eProfileType == Serialization.ProfileType.Pptx)
                comProfileType = ProfileType.Pptx;
            else if (eProfileType == Serialization.ProfileType.Xlsx)
                comProfileType = ProfileType.Xlsx;
            // Example: Serialization.ProfileType.Xlsx fails the Docx, Pdf and Pptx tests, matches
            // the last branch and returns ProfileType.Xlsx.
            return comProfileType;
        }

        public Serialization.ProfileType ConvertFromComProfileType(ProfileType comProfileType)
        {
            // Mirror of ConvertToComProfileType with the same four formats. For example,
            // ProfileType.Pdf becomes Serialization.ProfileType.Pdf, and an unmatched value falls
            // through to Unknown.
            Serialization.ProfileType eProfileType = Serialization.ProfileType.Unknown;
            if (comProfileType == ProfileType.Docx)
                eProfileType = Serialization.ProfileType.Docx;
            else if (comProfileType == ProfileType.Pdf)
                eProfileType = Serialization.ProfileType.Pdf;
            else if (comProfileType == ProfileType.Pptx)
                eProfileType = Serialization.ProfileType.Pptx;
            else if (comProfileType == ProfileType.Xlsx)
                eProfileType = Serialization.ProfileType.Xlsx;
            return eProfileType;
        }

        // DOCX

        public Serialization.DocxOcrProfile ConvertFromComDocxOcrProfile(IDocxOcrProfile comProfile)
        {
            // A null COM profile converts to null, unlike the writer direction, which has no such
            // check.
            if (comProfile == null)
                return null;
            // The COM collection is turned into a list first so it can be sorted. Because
            // non-language items are dropped, a collection of three items holding one foreign
            // object yields two languages.
            List<Serialization.OcrLanguage> langs = ConvertFromComLanguages(comProfile.Languages);
            // Sorting uses the default comparison of Serialization.OcrLanguage, so the stored
            // order follows that comparison rather than the COM collection's order. A list of zero
            // or one language is left as it is.
            if (langs.Count > 1)
                langs.Sort();
            // Copies the shared metadata and OCR settings plus the DOCX layout options.
            // ProfileType passes through the enum mapping, so a COM value outside the four formats
            // is stored as Unknown. OcrLanguages receives an array copy of the sorted list.
            Serialization.DocxOcrProfile profile = new Serialization.DocxOcrProfile()
            {
                ClassVersion = comProfile.ClassVersion,
                Name = comProfile.Name,
                ProfileType = ConvertFromComProfileType(comProfile.ProfileType),
                DocAuthor = comProfile.DocAuthor,
                DocCategory = comProfile.DocCategory,
                DocComments = comProfile.DocComments,
                DocCompany = comProfile.DocCompany,
                DocKeywords = comProfile.DocKeywords,
                DocManager = comProfile.DocManager,
                DocSubject = comProfile.DocSubject,
                DocTitle = comProfile.DocTitle,
                CodePage = comProfile.CodePage,
                SystemCodePage = comProfile.SystemCodePage,
                LineNumberingZones = comProfile.LineNumberingZones,
                EnginePerformance = comProfile.EnginePerformance,
                PageBreaks = comProfile.PageBreaks,
                OcrLanguages = langs.ToArray(),
                OcrEnabled = comProfile.OcrEnabled,
                Pictures = comProfile.Pictures,
                RetainColor = comProfile.RetainColor,
                TextType = comProfile.TextType,
                OutputMode = comProfile.OutputMode,
                LineBreaks = comProfile.LineBreaks,
                RemovePictures = comProfile.RemovePictures,
                TextDirection = comProfile.TextDirection,
                ImageRotation = comProfile.ImageRotation,
                ImageResolutionEnhancement = comProfile.ImageResolutionEnhancement,
                Bullets = comProfile.Bullets,
                CharColors = comProfile.CharColors,
                CharScaling = comProfile.CharScaling,
                CharSpacing = comProfile.CharSpacing,
                ColumnBreaks = comProfile.ColumnBreaks,
                ConsolidatePages = comProfile.ConsolidatePages,
                Crossrefs = comProfile.Crossrefs,
                DropCaps = comProfile.DropCaps,
                FieldCodes = comProfile.FieldCodes,
                HeadersFooters = comProfile.HeadersFooters,
                PageColor = comProfile.PageColor,
                RuleLines = comProfile.RuleLines,
                SplitMaxPages = comProfile.SplitMaxPages,
                SplitMaxSize = comProfile.SplitMaxSize,
                Styles = comProfile.Styles,
                Tables = comProfile.Tables,
                Tabs = comProfile.Tabs
            };
            return profile;
        }

        /// <summary>
        /// There is no null check on docx: a null argument throws as soon as its first property is
        /// read, so callers must pass a profile.
        /// </summary>
        public IDocxOcrProfile ConvertToComDocxOcrProfile(Serialization.DocxOcrProfile docx)
        {
            // Builds a concrete DocxOcrProfile and returns it through the interface. Languages
            // goes through ConvertToComLanguages, so a null OcrLanguages array becomes an empty
            // COM collection, and the array order is kept because nothing is sorted on this side.
            IDocxOcrProfile comProfile = new DocxOcrProfile()
            {
                ClassVersion = docx.ClassVersion,
                Name = docx.Name,
                DocAuthor = docx.DocAuthor,
                DocCategory = docx.DocCategory,
                DocComments = docx.DocComments,
                DocCompany = docx.DocCompany,
                DocKeywords = docx.DocKeywords,
                DocManager = docx.DocManager,
                DocSubject = docx.DocSubject,
                DocTitle = docx.DocTitle,
                OcrEnabled = docx.OcrEnabled,
                ProfileType = ConvertToComProfileType(docx.ProfileType),
                CodePage = docx.CodePage,
                SystemCodePage = docx.SystemCodePage,
                LineNumberingZones = docx.LineNumberingZones,
                EnginePerformance = docx.EnginePerformance,
                PageBreaks = docx.PageBreaks,
                RemovePictures = docx.RemovePictures,
                Pictures = docx.Pictures,
                RetainColor = docx.RetainColor,
                TextType = docx.TextType,
                Languages = ConvertToComLanguages(docx.OcrLanguages),
                OutputMode = docx.OutputMode,
                LineBreaks = docx.LineBreaks,
                TextDirection = docx.TextDirection,
                ImageRotation = docx.ImageRotation,
                ImageResolutionEnhancement = docx.ImageResolutionEnhancement,
                Bullets = docx.Bullets,
                CharColors = docx.CharColors,
                CharScaling = docx.CharScaling,
                CharSpacing = docx.CharSpacing,
                ColumnBreaks = docx.ColumnBreaks,
                ConsolidatePages = docx.ConsolidatePages,
                Crossrefs = docx.Crossrefs,
                DropCaps = docx.DropCaps,
                FieldCodes = docx.FieldCodes,
                HeadersFooters = docx.HeadersFooters,
                PageColor = docx.PageColor,
                RuleLines = docx.RuleLines,
                SplitMaxPages = docx.SplitMaxPages,
                SplitMaxSize = docx.SplitMaxSize,
                Styles = docx.Styles,
                Tables = docx.Tables,
                Tabs = docx.Tabs
            };
            return comProfile;
        }

        // PDF

        public Serialization.PdfOcrProfile ConvertFromComPdfOcrProfile(IPdfOcrProfile comProfile)
        {
            // Follows the same pattern as the DOCX reader: null in gives null out, and the
            // languages are collected, filtered and sorted before the profile is built.
            if (comProfile == null)
                return null;
            // langs is never null here, because ConvertFromComLanguages returns an empty list for
            // a null collection.
            List<Serialization.OcrLanguage> langs = ConvertFromComLanguages(comProfile.Languages);
            if (langs.Count > 1)
                langs.Sort();
            // Besides the shared fields, copies the PDF permission, compression, image-quality,
            // picture-color, compatibility, security and page-content settings. Both password
            // values are copied unchanged, like every other property. None of the DOCX page-break,
            // table, style or split fields take part for this format.
            Serialization.PdfOcrProfile profile = new Serialization.PdfOcrProfile()
            {
                ClassVersion = comProfile.ClassVersion,
                Name = comProfile.Name,
                ProfileType = ConvertFromComProfileType(comProfile.ProfileType),
                DocAuthor = comProfile.DocAuthor,
                DocCategory = comProfile.DocCategory,
                DocComments = comProfile.DocComments,
                DocCompany = comProfile.DocCompany,
                DocKeywords = comProfile.DocKeywords,
                DocManager = comProfile.DocManager,
                DocSubject = comProfile.DocSubject,
                DocTitle = comProfile.DocTitle,
                CodePage = comProfile.CodePage,
                SystemCodePage = comProfile.SystemCodePage,
                LineNumberingZones = comProfile.LineNumberingZones,
                EnginePerformance = comProfile.EnginePerformance,
                OcrLanguages = langs.ToArray(),
                OcrEnabled = comProfile.OcrEnabled,
                Pictures = comProfile.Pictures,
                RetainColor = comProfile.RetainColor,
                TextType = comProfile.TextType,
                TextDirection = comProfile.TextDirection,
                ImageRotation = comProfile.ImageRotation,
                ImageResolutionEnhancement = comProfile.ImageResolutionEnhancement,
                AllowCopyExtract = comProfile.AllowCopyExtract,
                AllowModify = comProfile.AllowModify,
                AllowPrint = comProfile.AllowPrint,
                BlackAndWhiteCompression = comProfile.BlackAndWhiteCompression,
                ColorAndGrayscaleCompression = comProfile.ColorAndGrayscaleCompression,
                ColorImageQuality = comProfile.ColorImageQuality,
                PictureColor = comProfile.PictureColor,
                Compatibility = comProfile.Compatibility,
                OpenPassword = comProfile.OpenPassword,
                PermissionPassword = comProfile.PermissionPassword,
                SecurityMode = comProfile.SecurityMode,
                PageContent = comProfile.PageContent
            };
            return profile;
        }

        /// <summary>
        /// Requires a non-null pdf, because every property is read directly from it.
        /// </summary>
        public IPdfOcrProfile ConvertToComPdfOcrProfile(Serialization.PdfOcrProfile pdf)
        {
            // Languages becomes a new COM collection in the stored order. The enum goes through
            // ConvertToComProfileType, so a stored type outside the four formats arrives as
            // ProfileType.Unknown.
            IPdfOcrProfile comProfile = new PdfOcrProfile()
            {
                ClassVersion = pdf.ClassVersion,
                Name = pdf.Name,
                DocAuthor = pdf.DocAuthor,
                DocCategory = pdf.DocCategory,
                DocComments = pdf.DocComments,
                DocCompany = pdf.DocCompany,
                DocKeywords = pdf.DocKeywords,
                DocManager = pdf.DocManager,
                DocSubject = pdf.DocSubject,
                DocTitle = pdf.DocTitle,
                OcrEnabled = pdf.OcrEnabled,
                ProfileType = ConvertToComProfileType(pdf.ProfileType),
                CodePage = pdf.CodePage,
                SystemCodePage = pdf.SystemCodePage,
                LineNumberingZones = pdf.LineNumberingZones,
                EnginePerformance = pdf.EnginePerformance,
                Pictures = pdf.Pictures,
                RetainColor = pdf.RetainColor,
                TextType = pdf.TextType,
                Languages = ConvertToComLanguages(pdf.OcrLanguages),
                TextDirection = pdf.TextDirection,
                ImageRotation = pdf.ImageRotation,
                ImageResolutionEnhancement = pdf.ImageResolutionEnhancement,
                AllowCopyExtract = pdf.AllowCopyExtract,
                AllowModify = pdf.AllowModify,
                AllowPrint = pdf.AllowPrint,
                BlackAndWhiteCompression = pdf.BlackAndWhiteCompression,
                ColorAndGrayscaleCompression = pdf.ColorAndGrayscaleCompression,
                ColorImageQuality = pdf.ColorImageQuality,
                Compatibility = pdf.Compatibility,
                PictureColor = pdf.PictureColor,
                OpenPassword = pdf.OpenPassword,
                PermissionPassword = pdf.PermissionPassword,
                SecurityMode = pdf.SecurityMode,
                PageContent = pdf.PageContent
            };
            return comProfile;
        }

        // PPTX

        public Serialization.PptxOcrProfile ConvertFromComPptxOcrProfile(IPptxOcrProfile comProfile)
        {
            // Null in gives null out. The PPTX profile carries the shared settings plus a subset
            // of the DOCX layout options.
            if (comProfile == null)
                return null;
            // Uses the same filtered, sorted language handling as the other readers, so PPTX and
            // DOCX profiles with the same languages store them in the same order.
            List<Serialization.OcrLanguage> langs = ConvertFromComLanguages(comProfile.Languages);
            if (langs.Count > 1)
                langs.Sort();
            // Unlike the DOCX reader, this one does not copy character scaling and spacing, column
            // breaks, page consolidation, cross-references, drop caps, field codes, page color or
            // rule lines.
            Serialization.PptxOcrProfile profile = new Serialization.PptxOcrProfile()
            {
                ClassVersion = comProfile.ClassVersion,
                Name = comProfile.Name,
                ProfileType = ConvertFromComProfileType(comProfile.ProfileType),
                DocAuthor = comProfile.DocAuthor,
                DocCategory = comProfile.DocCategory,
                DocComments = comProfile.DocComments,
                DocCompany = comProfile.DocCompany,
                DocKeywords = comProfile.DocKeywords,
                DocManager = comProfile.DocManager,
                DocSubject = comProfile.DocSubject,
                DocTitle = comProfile.DocTitle,
                CodePage = comProfile.CodePage,
                SystemCodePage = comProfile.SystemCodePage,
                LineNumberingZones = comProfile.LineNumberingZones,
                EnginePerformance = comProfile.EnginePerformance,
                OcrLanguages = langs.ToArray(),
                OcrEnabled = comProfile.OcrEnabled,
                Pictures = comProfile.Pictures,
                RetainColor = comProfile.RetainColor,
                TextType = comProfile.TextType,
                TextDirection = comProfile.TextDirection,
                ImageRotation = comProfile.ImageRotation,
                ImageResolutionEnhancement = comProfile.ImageResolutionEnhancement,
                Bullets = comProfile.Bullets,
                CharColors = comProfile.CharColors,
                HeadersFooters = comProfile.HeadersFooters,
                LineBreaks = comProfile.LineBreaks,
                OutputMode = comProfile.OutputMode,
                PageBreaks = comProfile.PageBreaks,
                RemovePictures = comProfile.RemovePictures,
                SplitMaxPages = comProfile.SplitMaxPages,
                SplitMaxSize = comProfile.SplitMaxSize,
                Styles = comProfile.Styles,
                Tables = comProfile.Tables,
                Tabs = comProfile.Tabs
            };
            return profile;
        }

        /// <summary>
        /// As with the other writers, pptx must not be null, since no check guards the property
        /// reads.
        /// </summary>
        public IPptxOcrProfile ConvertToComPptxOcrProfile(Serialization.PptxOcrProfile pptx)
        {
            // The property list matches ConvertFromComPptxOcrProfile one for one, so each field
            // the reader copies is written back here. A field added to only one of the two would
            // not survive a conversion out and back.
            IPptxOcrProfile comProfile = new PptxOcrProfile()
            {
                ClassVersion = pptx.ClassVersion,
                Name = pptx.Name,
                DocAuthor = pptx.DocAuthor,
                DocCategory = pptx.DocCategory,
                DocComments = pptx.DocComments,
                DocCompany = pptx.DocCompany,
                DocKeywords = pptx.DocKeywords,
                DocManager = pptx.DocManager,
                DocSubject = pptx.DocSubject,
                DocTitle = pptx.DocTitle,
                OcrEnabled = pptx.OcrEnabled,
                ProfileType = ConvertToComProfileType(pptx.ProfileType),
                CodePage = pptx.CodePage,
                SystemCodePage = pptx.SystemCodePage,
                LineNumberingZones = pptx.LineNumberingZones,
                EnginePerformance = pptx.EnginePerformance,
                Pictures = pptx.Pictures,
                RetainColor = pptx.RetainColor,
                TextType = pptx.TextType,
                Languages = ConvertToComLanguages(pptx.OcrLanguages),
                TextDirection = pptx.TextDirection,
                ImageRotation = pptx.ImageRotation,
                ImageResolutionEnhancement = pptx.ImageResolutionEnhancement,
                Bullets = pptx.Bullets,
                CharColors = pptx.CharColors,
                HeadersFooters = pptx.HeadersFooters,
                LineBreaks = pptx.LineBreaks,
                OutputMode = pptx.OutputMode,
                PageBreaks = pptx.PageBreaks,
                RemovePictures = pptx.RemovePictures,
                SplitMaxPages = pptx.SplitMaxPages,
                SplitMaxSize = pptx.SplitMaxSize,
                Styles = pptx.Styles,
                Tables = pptx.Tables,
                Tabs = pptx.Tabs
            };
            return comProfile;
        }

        // XLSX

        public Serialization.XlsxOcrProfile ConvertFromComXlsxOcrProfile(IXlsxOcrProfile comProfile)
        {
            // Null in gives null out, followed by the same language collection and sort as the
            // other readers.
            if (comProfile == null)
                return null;
            // An XLSX profile whose Languages collection is null ends up with an empty
            // OcrLanguages array, not a null one.
            List<Serialization.OcrLanguage> langs = ConvertFromComLanguages(comProfile.Languages);
            if (langs.Count > 1)
                langs.Sort();
            // Adds the spreadsheet fields OverviewSheetName and SheetNamePrefix to the shared
            // fields, together with a smaller layout subset: bullets, headers and footers, page
            // breaks, page color, picture removal and the two split limits.
            Serialization.XlsxOcrProfile profile = new Serialization.XlsxOcrProfile()
            {
                ClassVersion = comProfile.ClassVersion,
                Name = comProfile.Name,
                ProfileType = ConvertFromComProfileType(comProfile.ProfileType),
                DocAuthor = comProfile.DocAuthor,
                DocCategory = comProfile.DocCategory,
                DocComments = comProfile.DocComments,
                DocCompany = comProfile.DocCompany,
                DocKeywords = comProfile.DocKeywords,
                DocManager = comProfile.DocManager,
                DocSubject = comProfile.DocSubject,
                DocTitle = comProfile.DocTitle,
                CodePage = comProfile.CodePage,
                SystemCodePage = comProfile.SystemCodePage,
                LineNumberingZones = comProfile.LineNumberingZones,
                EnginePerformance = comProfile.EnginePerformance,
                OcrLanguages = langs.ToArray(),
                OcrEnabled = comProfile.OcrEnabled,
                Pictures = comProfile.Pictures,
                RetainColor = comProfile.RetainColor,
                TextType = comProfile.TextType,
                TextDirection = comProfile.TextDirection,
                ImageRotation = comProfile.ImageRotation,
                ImageResolutionEnhancement = comProfile.ImageResolutionEnhancement,
                OverviewSheetName = comProfile.OverviewSheetName,
                SheetNamePrefix = comProfile.SheetNamePrefix,
                Bullets = comProfile.Bullets,
                HeadersFooters = comProfile.HeadersFooters,
                PageBreaks = comProfile.PageBreaks,
                PageColor = comProfile.PageColor,
                RemovePictures = comProfile.RemovePictures,
                SplitMaxPages = comProfile.SplitMaxPages,
                SplitMaxSize = comProfile.SplitMaxSize
            };
            return profile;
        }

        /// <summary>
        /// xlsx must be non-null. Unlike the reader, a null argument is not turned into a null
        /// result.
        /// </summary>
        public IXlsxOcrProfile ConvertToComXlsxOcrProfile(Serialization.XlsxOcrProfile xlsx)
        {
            // Writes the same field set that the XLSX reader copies. Adding a property to one
            // direction without the other means that value is lost when a profile is converted out
            // and back.
            IXlsxOcrProfile comProfile = new XlsxOcrProfile()
            {
                ClassVersion = xlsx.ClassVersion,
                Name = xlsx.Name,
                DocAuthor = xlsx.DocAuthor,
                DocCategory = xlsx.DocCategory,
                DocComments = xlsx.DocComments,
                DocCompany = xlsx.DocCompany,
                DocKeywords = xlsx.DocKeywords,
                DocManager = xlsx.DocManager,
                DocSubject = xlsx.DocSubject,
                DocTitle = xlsx.DocTitle,
                OcrEnabled = xlsx.OcrEnabled,
                ProfileType = ConvertToComProfileType(xlsx.ProfileType),
                CodePage = xlsx.CodePage,
                SystemCodePage = xlsx.SystemCodePage,
                LineNumberingZones = xlsx.LineNumberingZones,
                EnginePerformance = xlsx.EnginePerformance,
                Pictures = xlsx.Pictures,
                RetainColor = xlsx.RetainColor,
                TextType = xlsx.TextType,
                Languages = ConvertToComLanguages(xlsx.OcrLanguages),
                TextDirection = xlsx.TextDirection,
                ImageRotation = xlsx.ImageRotation,
                ImageResolutionEnhancement = xlsx.ImageResolutionEnhancement,
                OverviewSheetName = xlsx.OverviewSheetName,
                SheetNamePrefix = xlsx.SheetNamePrefix,
                Bullets = xlsx.Bullets,
                HeadersFooters = xlsx.HeadersFooters,
                PageBreaks = xlsx.PageBreaks,
                PageColor = xlsx.PageColor,
                RemovePictures = xlsx.RemovePictures,
                SplitMaxPages = xlsx.SplitMaxPages,
                SplitMaxSize = xlsx.SplitMaxSize
            };
            return comProfile;
        }
    }
}
