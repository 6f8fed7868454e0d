using System.Collections.Generic;
using System.Runtime.InteropServices;
using Galtarix.Vrs.OcrProfile.Serialization;

namespace Galtarix.Vrs.OcrProfileCom
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[Guid("fa223b31-c175-11ed-966a-000c29043ee4")]
	[ProgId("Vrs.DocxOcrProfile")]
	/// <summary>
	/// COM wrapper to DocxOcrProfile serialization schema.
	/// This class represents the Word-specific OCR Profile.
	/// </summary>
	public class DocxOcrProfile : IDocxOcrProfile
	{
		private Galtarix.Vrs.OcrProfile.Serialization.DocxOcrProfile m_oOcrProfile;
		private OcrProfileHelper m_oProfileHelper;

		public DocxOcrProfile()
		{
			this.m_oOcrProfile = new Galtarix.Vrs.OcrProfile.Serialization.DocxOcrProfile();
			this.m_oProfileHelper = new OcrProfileHelper();
			this.ProfileType = Galtarix.Vrs.OcrProfileCom.ProfileType.Docx;
		}//DocxOcrProfile()

		/// <summary>
		/// Specifies the performance level of the OCR engine. This is only used when the OCR engine
		/// is linked with an Extended Document Conversion Server XE or XC license. It is ignored for lower
		/// performance licenses. These are specified using the following values:
		/// 0    Standard Performance
		/// 1    High Performance.
		/// </summary>
		/// <remarks>The ASP COM property is <B>Profile.EnginePerformance</B></remarks>
		public int EnginePerformance
		{
			get { return this.m_oOcrProfile.EnginePerformance; }
			set { this.m_oOcrProfile.EnginePerformance = value; }
		}//EnginePerformance

		/// <summary>
		/// Turns OCR on or off. If place-under-image is turned off, that setting will have no
		/// effect on the output result. Place-under-image text will only be applied when OCR is
		/// turned on.
		/// </summary>
		public bool OcrEnabled
		{
			get { return this.m_oOcrProfile.OcrEnabled; }
			set { this.m_oOcrProfile.OcrEnabled = value; }
		}//OcrEnabled

		#region ICOM Methods

		/// <summary>
		/// A collection of languages specified for use during OCR.
		/// </summary>
		public IDorvolinVrsCollection Languages
		{
			set { SetLanguages(value); }
			get { return GetLanguages(); }
		}//Languages

		/// <summary>
		/// Get the languages of this profile in ICOM form
		/// </summary>
		/// <returns>The collection of languages or null if this.m_oOcrProfile is null.</returns>
		private IDorvolinVrsCollection GetLanguages()
		{
			IDorvolinVrsCollection rtnLangs = null;

			if (this.m_oOcrProfile != null)
			{
				rtnLangs = this.m_oProfileHelper.ConvertToComLanguages(this.m_oOcrProfile.OcrLanguages);
			}

			return rtnLangs;
		}//GetLanguages

		/// <summary>
		/// Set the languages of this profile using the passed ICOM languages.
		/// Does nothing if the converted languages are null.
		/// </summary>
		/// <param name="comLangs">The languages in COM schema to use to set this profile.</param>
		private void SetLanguages(IDorvolinVrsCollection comLangs)
		{
			List<Galtarix.Vrs.OcrProfile.Serialization.OcrLanguage> langs = this.m_oProfileHelper.ConvertFromComLanguages(comLangs);

			if (langs != null)
			{
				this.m_oOcrProfile.OcrLanguages = langs.ToArray();
			}
		}//SetLanguages

		/// <summary>
		/// The name of the document's author. This will be automatically set during recognition,
		/// so you may wish to leave it blank.
		/// </summary>
		public string DocAuthor
		{
			get { return this.m_oOcrProfile.DocAuthor; }
			set { this.m_oOcrProfile.DocAuthor = value; }
		}//DocAuthor

		/// <summary>
		/// Gives the document a category using text.
		/// </summary>
		public string DocCategory
		{
			get { return this.m_oOcrProfile.DocCategory; }
			set { this.m_oOcrProfile.DocCategory = value; }
		}//DocCategory

		/// <summary>
		/// Inserts a short text comment into the document properties. Not applicable for some formats.
		/// </summary>
		public string DocComments
		{
			get { return this.m_oOcrProfile.DocComments; }
			set { this.m_oOcrProfile.DocComments = value; }
		}//DocComments

		/// <summary>
		/// The name of the company that created this document. This will be automatically set during recognition,
		/// so you may wish to leave it blank.
		/// </summary>
		public string DocCompany
		{
			get { return this.m_oOcrProfile.DocCompany; }
			set { this.m_oOcrProfile.DocCompany = value; }
		}//DocCompany

		/// <summary>
		/// A text keyword that summarises the subject matter of the document.
		/// </summary>
		public string DocKeywords
		{
			get { return this.m_oOcrProfile.DocKeywords; }
			set { this.m_oOcrProfile.DocKeywords = value; }
		}

		/// <summary>
		/// Gives the name of the manager of the document's author. This will be automatically set during recognition,
		/// so you may wish to leave it blank.
		/// </summary>
		public string DocManager
		{
			get { return this.m_oOcrProfile.DocManager; }
			set { this.m_oOcrProfile.DocManager = value; }
		}//DocManager

		/// <summary>
		/// Gives the subject matter of the document.
		/// </summary>
		public string DocSubject
		{
			get { return this.m_oOcrProfile.DocSubject; }
			set { this.m_oOcrProfile.DocSubject = value; }
		}//DocSubject

		/// <summary>
		/// Gives the document a title.
		/// </summary>
		public string DocTitle
		{
			get { return this.m_oOcrProfile.DocTitle; }
			set { this.m_oOcrProfile.DocTitle = value; }
		}//DocTitle

		/// <summary>
		/// Determines whether or not the picture areas on a page are removed from the output document.
		/// </summary>
		public bool RemovePictures
		{
			get { return this.m_oOcrProfile.RemovePictures; }
			set { this.m_oOcrProfile.RemovePictures = value; }
		}//RemovePictures

		/// <summary>
		/// Determines how images are represented in the destination document.
		/// </summary>
		public int Pictures
		{
			get { return this.m_oOcrProfile.Pictures; }
			set { this.m_oOcrProfile.Pictures = value; }
		}//Pictures

		/// <summary>
		/// Sets or determines whether character colors found in the source image should be captured
		/// and applied to output text.
		/// </summary>
		public int RetainColor
		{
			get { return this.m_oOcrProfile.RetainColor; }
			set { this.m_oOcrProfile.RetainColor = value; }
		}//RetainColor

		/// <summary>
		/// Determines whether or not text is recognized at all. When text is not recognized on a page, all
		/// other text content will be removed from that page, leaving only the actual pictures behind. Note
		/// that if Picture Removal is enabled and Text Type is 2, the resulting document will be empty.
		/// </summary>
		public int TextType
		{
			get { return this.m_oOcrProfile.TextType; }
			set { this.m_oOcrProfile.TextType = value; }
		}//TextType

		/// <summary>
		/// Specifies a legacy Windows code page to use in export. This is only used when Export.SystemCodePage  is NO (0).
		/// </summary>
		public string CodePage
		{
			get { return this.m_oOcrProfile.CodePage; }
			set { this.m_oOcrProfile.CodePage = value; }
		}//CodePage

		/// <summary>
		/// Uses a legacy Windows code page when exporting formatted text files. If this option is not set or set to zero,
		/// KFase picks the best code page for each export format. For databases a UNICODE code page will be assigned.
		/// </summary>
		public bool SystemCodePage
		{
			get { return this.m_oOcrProfile.SystemCodePage; }
			set { this.m_oOcrProfile.SystemCodePage = value; }
		}//SystemCodePage

		/// <summary>
		/// Specifies the version of this profile class. This can be used by newer versions of the OCR engine
		/// to upgrade existing profiles if necessary.
		/// </summary>
		public int ClassVersion
		{
			get { return this.m_oOcrProfile.ClassVersion; }
			set { this.m_oOcrProfile.ClassVersion = value; }
		}//ClassVersion

		/// <summary>
		/// The (optional) user-defined name provided by the client application for later display. The field is
		/// case-insensitive. The OCR engine will automatically truncate this name if it is longer than the supported
		/// name length (currently 128 bytes).
		/// </summary>
		public string Name
		{
			get { return this.m_oOcrProfile.Name; }
			set { this.m_oOcrProfile.Name = value; }
		}//Name

		/// <summary>
		/// Returns the IProfileType value for this class
		/// </summary>
		public ProfileType ProfileType
		{
			set { SetProfileType(value); }
			get { return GetProfileType(); }
		}//ProfileType

		/// <summary>
		/// Get the profile type in ICOM form
		/// </summary>
		/// <returns>The ICOM profile type.</returns>
		private ProfileType GetProfileType()
		{
			return this.m_oProfileHelper.ConvertToComProfileType(this.m_oOcrProfile.ProfileType);
		}//GetProfileType

		/// <summary>
		/// Set this.m_oOcrProfile's profile type to an Ipm.OcrProfileType value based on the passed ICOM profile type.
		/// </summary>
		/// <param name="comProfileType">The ICOM profile type.</param>
		private void SetProfileType(ProfileType comProfileType)
		{
			this.m_oOcrProfile.ProfileType = this.m_oProfileHelper.ConvertFromComProfileType(comProfileType);
		}//SetProfileType

		#endregion //ICOM Methods

		/// <summary>
		/// Specifies text direction in the image.
		/// </summary>
		public int TextDirection
		{
			get { return this.m_oOcrProfile.TextDirection; }
			set { this.m_oOcrProfile.TextDirection = value; }
		}//TextDirection

		/// <summary>
		/// Specifies image clockwise rotation in degrees.
		/// </summary>
		public int ImageRotation
		{
			get { return this.m_oOcrProfile.ImageRotation; }
			set { this.m_oOcrProfile.ImageRotation = value; }
		}//ImageRotation

		/// <summary>
		/// Allows the recognition engine to increase image resolution and number of gray levels if it
		/// is currently too low.
		/// </summary>
		public int ImageResolutionEnhancement
		{
			get { return this.m_oOcrProfile.ImageResolutionEnhancement; }
			set { this.m_oOcrProfile.ImageResolutionEnhancement = value; }
		}//ImageResolutionEnhancement

		/// <summary>
		/// PageBreaks allows hard page-breaks between each recognized page (using the
		/// characters "Page Break" for RTF/HTML formatted export &amp; Office Open XML,
		/// Portable Document Format and Word Processing file formatted export). It is
		/// currently not supported for PST, Spreadsheet, iPaper, Visio and CGM file
		/// formatted export. Similarly, when consolidating sets of pages, page-breaks
		/// are inserted between originating pages. This behavior can be configured to
		/// optionally suppress full-consolidation, such that when consolidating a set
		/// of pages, no page-breaks are inserted.
		/// </summary>
		public bool PageBreaks
		{
			get { return this.m_oOcrProfile.PageBreaks; }
			set { this.m_oOcrProfile.PageBreaks = value; }
		}//PageBreaks

		/// <summary>
		/// Sets the mode which DorvolinApp will use when outputting Microsoft Office documents.
		/// Note: During process initialization in multi-instance mode, if this setting is changed
		/// and is incompatible with previously installed extension interfaces, then the interfaces
		/// will be uninstalled and reinstalled, as required.
		/// </summary>
		public int OutputMode
		{
			get { return this.m_oOcrProfile.OutputMode; }
			set { this.m_oOcrProfile.OutputMode = value; }
		}//OutputMode

		/// <summary>
		/// LineBreaks determines whether or not break characters are inserted at the end of each line
		/// in recognized document (When using RTF, HTML, Office Open XML, iPaper, Excel, Visio, PST, Portable
		/// Document and CGM formatting). This setting also impacts whether or not reconstruction
		/// of document columns and paragraph spacing is performed (Only applies to RTF (full format),
		/// Rich Text, Microsoft Excel, iPaper and Microsoft Office Docx document formatting).
		/// </summary>
		public bool LineBreaks
		{
			get { return this.m_oOcrProfile.LineBreaks; }
			set { this.m_oOcrProfile.LineBreaks = value; }
		}//LineBreaks

		/// <summary>
		/// The Bullets option controls the conversion of bullet-style characters automatically detected
		/// by KFR5 to some text representation. When this option is set, such characters are converted
		/// to an asterisk (*) in the output text. When this option is not set, such characters are
		/// not converted to an asterisk. This setting is only enabled when KFR5 has been set to automatically
		/// detect bullet-style characters. This setting does not impact automatic bullet list detection.
		/// </summary>
		public bool Bullets
		{
			get { return this.m_oOcrProfile.Bullets; }
			set { this.m_oOcrProfile.Bullets = value; }
		}//Bullets

		/// <summary>
		/// Determines whether or not character colors detected on the source page will be used to set the
		/// color of the output text. In general, export for color output is much slower and output may be
		/// larger than with a black and white document. In addition there may be colors that are not supported
		/// on the target medium (e.g., using a wildly shaded color output on a page full of red, white and
		/// blue photographs that are also scanned in color would be a very bad idea). You may wish to combine the
		/// use of colors with the lowest possible image resolution, scale sizes and color levels. Note that while
		/// colors may be curvy letters, lines, form, etc., colored images or anything found in pictures
		/// designated as photographs will not be retained.
		/// </summary>
		public bool CharColors
		{
			get { return this.m_oOcrProfile.CharColors; }
			set { this.m_oOcrProfile.CharColors = value; }
		}//CharColors

		/// <summary>
		/// Allows the text to be scaled in size to best fit the selected font. Font size is automatically
		/// scaled when OCR data is formatted to meet the needs of the selected export format.
		/// </summary>
		public bool CharScaling
		{
			get { return this.m_oOcrProfile.CharScaling; }
			set { this.m_oOcrProfile.CharScaling = value; }
		}//CharScaling

		/// <summary>
		/// Determines whether the characters spacing is exported from the source document.
		/// </summary>
		public bool CharSpacing
		{
			get { return this.m_oOcrProfile.CharSpacing; }
			set { this.m_oOcrProfile.CharSpacing = value; }
		}//CharSpacing

		/// <summary>
		/// ColumnBreaks determines whether or not column breaks are placed at the end of columnar text
		/// (i.e., columnar text is text that looks like it was put into vertical columns on the source
		/// document). A column break is inserted every time a column of text reaches the bottom border
		/// of the page. When ColumnBreaks is NO, columns are merged together one after the other in the
		/// recognized text file/document. When ColumnBreaks is YES, each column in the source document is
		/// separated by a column break (works for Word Processing &amp;  RTF (Formatted) output format only).
		/// </summary>
		public bool ColumnBreaks
		{
			get { return this.m_oOcrProfile.ColumnBreaks; }
			set { this.m_oOcrProfile.ColumnBreaks = value; }
		}//ColumnBreaks

		/// <summary>
		/// Once a valid token has been discovered in the index, ConsolidatePages will output all
		/// consecutive pages containing that term into a virtual document. These pages will be arranged
		/// in the same order they are stored in the index - not necessarily the order of the
		/// original document.
		/// </summary>
		public bool ConsolidatePages
		{
			get { return this.m_oOcrProfile.ConsolidatePages; }
			set { this.m_oOcrProfile.ConsolidatePages = value; }
		}//ConsolidatePages

		/// <summary>
		/// Determines whether or not bookmarking and referencing is performed within the document.
		/// </summary>
		public bool Crossrefs
		{
			get { return this.m_oOcrProfile.Crossrefs; }
			set { this.m_oOcrProfile.Crossrefs = value; }
		}//Crossrefs

		/// <summary>
		/// DropCaps determines whether or not drop caps are turned on when OCR is performed.
		/// The picture/photo area is left blank for a drop cap when using flowing text mode.
		/// </summary>
		public bool DropCaps
		{
			get { return this.m_oOcrProfile.DropCaps; }
			set { this.m_oOcrProfile.DropCaps = value; }
		}//DropCaps

		/// <summary>
		/// When FieldCodes is 1, a pseudo table of contents is written. A pseudo table of contents
		/// is a list of matching terms in the index and the page numbers where they appear in the
		/// original document. The matching terms are listed in alphabetical order. Each number of
		/// the list of page numbers is actually a hyperlink to the corresponding page. When clicked,
		/// the origination page of the match for that term will be displayed (Only applies to Formatted
		/// RTF output format).
		/// </summary>
		public bool FieldCodes
		{
			get { return this.m_oOcrProfile.FieldCodes; }
			set { this.m_oOcrProfile.FieldCodes = value; }
		}//FieldCodes

		/// <summary>
		/// This option determines whether or not headers and footers in a source document are retained.
		/// Headers are text at the top of each page in the original document. Footers are text at the
		/// very bottom of each page in the original document. This option applies only for file
		/// formatted exports when hard page-breaks are not in use.
		/// </summary>
		public int HeadersFooters
		{
			get { return this.m_oOcrProfile.HeadersFooters; }
			set { this.m_oOcrProfile.HeadersFooters = value; }
		}//HeadersFooters

		/// <summary>
		/// Determines whether or not background image of the source page is used for file formatted
		/// document output.
		/// </summary>
		public bool PageColor
		{
			get { return this.m_oOcrProfile.PageColor; }
			set { this.m_oOcrProfile.PageColor = value; }
		}//PageColor

		/// <summary>
		/// Flow information around pictures outside the detected line number zone for documents.
		/// </summary>
		public bool LineNumberingZones
		{
			get { return this.m_oOcrProfile.LineNumberingZones; }
			set { this.m_oOcrProfile.LineNumberingZones = value; }
		}//LineNumberingZones

		/// <summary>
		/// RuleLines determines whether or not horizontal lines or table borders on the source page
		/// are to be reconstructed in recognized text. This option does not require table detection
		/// to be turned on. This setting is not applicable for certain export formats - Image-based
		/// and Spreadsheet.
		/// </summary>
		public bool RuleLines
		{
			get { return this.m_oOcrProfile.RuleLines; }
			set { this.m_oOcrProfile.RuleLines = value; }
		}//RuleLines

		/// <summary>
		/// SplitMaxPages specifies the maximum number of pages per file when splitting multi-page
		/// documents for all export formats where SplitMaxPages is supported.
		/// </summary>
		public int SplitMaxPages
		{
			get { return this.m_oOcrProfile.SplitMaxPages; }
			set { this.m_oOcrProfile.SplitMaxPages = value; }
		}//SplitMaxPages

		/// <summary>
		/// SplitMaxSize specifies the maximum number of bytes to store in a file when splitting
		/// multi-page documents or images for all export formats where SplitMaxSize is supported.
		/// </summary>
		public int SplitMaxSize
		{
			get { return this.m_oOcrProfile.SplitMaxSize; }
			set { this.m_oOcrProfile.SplitMaxSize = value; }
		}//SplitMaxSize

		/// <summary>
		/// Determines whether the Export engine should detect headings based on character size
		/// and apply appropriate styles (ie., Heading 1, Heading 2, etc.) to the output file.
		/// This only applies to RTF and Microsoft Office Open Xml (Word) Processing Output.
		/// </summary>
		public bool Styles
		{
			get { return this.m_oOcrProfile.Styles; }
			set { this.m_oOcrProfile.Styles = value; }
		}//Styles

		/// <summary>
		/// Determines whether or not table or spreadsheet structures which are detected on the source
		/// document are retained in the destination document.
		/// </summary>
		public int Tables
		{
			get { return this.m_oOcrProfile.Tables; }
			set { this.m_oOcrProfile.Tables = value; }
		}//Tables

		/// <summary>
		/// Determines if tabs recognized in the source document are output as tab characters or
		/// whether whitespace is used to format the output. True means to output tab characters
		/// and false means to fill the space with whitespace characters. Applies only to Microsoft
		/// Office formatted output.
		/// </summary>
		public bool Tabs
		{
			get { return this.m_oOcrProfile.Tabs; }
			set { this.m_oOcrProfile.Tabs = value; }
		}//Tabs

	}//DocxOcrProfile
}
