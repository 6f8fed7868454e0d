using System;
using System.Runtime.InteropServices;

namespace Galtarix.Vrs.OcrProfileCom
{
    /// <summary>
    /// @addtogroup OCRPROFILECOMM
    /// @{
    /// 
    /// Format layout and features for PPTX document output
    /// </summary>
    [ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("FA223B2D-C175-11ed-966A-000C29043EE4")]
    public interface IPptxOcrProfile
    {

        /// <summary>
        /// Get or set file version property
        /// </summary>
        int ClassVersion { get; set; }

        /// <summary>
        /// Get or set  profile name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Get or set currently supported profiles in OCR Profile Manager
        /// Docx
        /// Pdf
        /// Pptx
        /// Xlsx
        /// </summary>
        ProfileType ProfileType { get; set; }

        /// <summary>
        /// Get or set OCR engine performance: 1 - fast, 3 - accuracy 
        /// </summary>
        int EnginePerformance { get; set; }

        /// <summary>
        /// Get or set OCR flag indicating whether to attempt OCR.  If OcrEnabled = false, OCR processing is not enabled.  
        /// This affects the extent of data in the Into a Document (DOCX or XLSX), PDF, PPTX document files.
        /// Implemented only for PDF and Char Position based Documents.
        /// </summary>
        bool OcrEnabled { get; set; }

        /// <summary>
        /// Get or set collection of OCR languages to be used during OCR to translate symbols into charactera.
        /// List of supported languages returned by CaptureSSLicense.OcrProperties.OcrLanguagesSupported
        /// </summary>
        IDorvolinVrsCollection Languages { get; set; }

        /// <summary>
        /// Get or set document author property
        /// </summary>
        string DocAuthor { get; set; }

        /// <summary>
        /// Get or set document category property
        /// </summary>
        string DocCategory { get; set; }

        /// <summary>
        /// Get or set document comments property
        /// </summary>
        string DocComments { get; set; }

        /// <summary>
        /// Get or set document company property
        /// </summary>
        string DocCompany { get; set; }

        /// <summary>
        /// Get or set document keywords property
        /// </summary>
        string DocKeywords { get; set; }

        /// <summary>
        /// Get or set document manager property
        /// </summary>
        string DocManager { get; set; }

        /// <summary>
        /// Get or set document subject property
        /// </summary>
        string DocSubject { get; set; }

        /// <summary>
        /// Get or set document title property
        /// </summary>
        string DocTitle { get; set; }

        /// <summary>
        /// Get or set option to convert source document pictures into compressed PNG pictures in the output PPTX document
        /// 1 = None
        /// 2 = Automatic
        /// 3 = BlackAndWhite
        /// 4 = Grayscale
        /// 5 = Color
        /// </summary>
        int Pictures { get; set; }

        /// <summary>
        /// Indicates whether to keep character colors detected during OCR.
        /// </summary>
        int RetainColor { get; set; }

        /// <summary>
        /// Get or set text direction for OCR conversion
        /// This may be overridden by OCR text direction options set for OCR Text Field.
        /// 
        /// 0 = Default
        /// 1 = horizontal
        /// 2 = vertical
        /// </summary>
        int TextDirection { get; set; }

        /// <summary>
        /// Get or Set text type defines the position of the OCR characters, relative to images.
        /// As a general rule, OcrTextType.Layout should be used with paged documents that have a fixed page layout, such as PDF or Office documents. 
        /// OcrTextType.Word should be used with documents that have free-flowing (reflow) text, such as XML or HTML. 
        /// 0 = layout
        /// 1 = word
        /// </summary>
        int TextType { get; set; }

        /// <summary>
        /// Code page name to format the output document.
        /// </summary>
        string CodePage { get; set; }

        /// <summary>
        /// Hint, options to use the system code page when formatting the output document
        /// If true, CodePage property above is disregarded
        /// </summary>
        bool SystemCodePage { get; set; }

        /// <summary>
        /// Get or set image rotation mode, when doing image conversions
        /// 1 = None
        /// 2 = 90 Degrees Right 
        /// 3 = 90 Degrees Left 
        /// 4 = 180 Degrees
        /// </summary>
        int ImageRotation { get; set; }

        /// <summary>
        /// Get or set image resolution enhancement mode, when doing image conversions
        /// 1 = None
        /// 2 = Normal
        /// 3 = Dark
        /// 4 = Light
        /// </summary>
        int ImageResolutionEnhancement { get; set; }

        /// <summary>
        ///  Indicates whether to convert bullets as Bullets*
        /// </summary>
        bool Bullets { get; set; }

        /// <summary>
        ///  Indicates whether to keep character colors detected during OCR.
        /// </summary>
        bool CharColors { get; set; }

        /// <summary>
        /// Get or Set option to recognize and handle headers and footers.
        /// 1 = None
        /// 2 = Hint
        /// 3 = Separate
        /// </summary>
        int HeadersFooters { get; set; }

        /// <summary>
        ///  Conversion options, Office Output modes
        /// 0 = Editable Text: use text frames
        /// 1 = Editable text and Pictures: Use Text frames and Pictures
        /// 2 = Pictures Only: Use Pictures, no text frames
        /// 3= Overlay
        /// </summary>
        int OutputMode { get; set; }


        /// <summary>
        /// Get or set option to convert line breaks
        /// </summary>
        bool LineBreaks { get; set; }

        /// <summary>
        /// Get or set conversion option for Page layout 'Force pagination'.  This property applies only to PPTX profiles
        /// </summary>
        bool PageBreaks { get; set; }

        /// <summary>
        /// Get or set option to convert large images into references to images and store images in assembly folder
        /// </summary>
        bool RemovePictures { get; set; }

        /// <summary>
        /// Get or set option to identify and handle line numbering zones.
        /// </summary>
        bool LineNumberingZones { get; set; }

        /// <summary>
        /// Get or set value for Page splitting to omit empty pages, if content exceeds maximum pages per document.
        /// </summary>
        int SplitMaxPages { get; set; }

        /// <summary>
        /// Get or set value for Page splitting to omit empty pages, if resulting document file size exceeds maximum size.
        /// </summary>
        int SplitMaxSize { get; set; }

        /// <summary>
        /// Get or set option to convert paragraph styles
        /// </summary>
        bool Styles { get; set; }

        /// <summary>
        /// Get or set option to convert table content
        /// 1 = None
        /// 2 = AsImage
        /// 3= AsTable
        /// </summary>
        int Tables { get; set; }

        /// <summary>
        ///  Get or set option to convert tabs
        /// </summary>
        bool Tabs { get; set; }
    }
}
