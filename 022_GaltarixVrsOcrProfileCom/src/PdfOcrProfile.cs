using System.Collections.Generic;
using System.Runtime.InteropServices;
using Galtarix.Vrs.OcrProfile.Serialization;

namespace Galtarix.Vrs.OcrProfileCom
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[Guid("fa223b32-c175-11ed-966a-000c29043ee4")]
	[ProgId("Vrs.PdfOcrProfile")]
	/// <summary>
	/// COM wrapper to PdfOcrProfile serialization schema.
	/// This class represents the PDF-specific OCR Profile.
	/// </summary>
	public class PdfOcrProfile : IPdfOcrProfile
	{
		private Galtarix.Vrs.OcrProfile.Serialization.PdfOcrProfile m_oOcrProfile;
		private OcrProfileHelper m_oProfileHelper;

		public PdfOcrProfile()
		{
			this.m_oOcrProfile = new Galtarix.Vrs.OcrProfile.Serialization.PdfOcrProfile();
			this.m_oProfileHelper = new OcrProfileHelper();
			this.ProfileType = Galtarix.Vrs.OcrProfileCom.ProfileType.Pdf;
		}//PdfOcrProfile()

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
		/// Determines whether or not text, graphics contents, and similar items can be copied and
		/// extracted from the PDF document for the purpose of accessibility to users with visual
		/// impairments.
		/// </summary>
		public bool AllowCopyExtract
		{
			get { return this.m_oOcrProfile.AllowCopyExtract; }
			set { this.m_oOcrProfile.AllowCopyExtract = value; }
		}//AllowCopyExtract

		/// <summary>
		/// Determines whether or not to allow user to modify document (contents, fill-in form
		/// fields, and sign existing signature fields).
		/// </summary>
		public bool AllowModify
		{
			get { return this.m_oOcrProfile.AllowModify; }
			set { this.m_oOcrProfile.AllowModify = value; }
		}//AllowModify

		/// <summary>
		/// Specifies if the destination PDF will allow printing of the document or not.
		/// </summary>
		public bool AllowPrint
		{
			get { return this.m_oOcrProfile.AllowPrint; }
			set { this.m_oOcrProfile.AllowPrint = value; }
		}//AllowPrint

		/// <summary>
		/// Specifies the password a user must enter to open this PDF.
		/// Note: additional level 128 settings may be available in an expanded dialog.
		/// </summary>
		public string OpenPassword
		{
			get { return this.m_oOcrProfile.OpenPassword; }
			set { this.m_oOcrProfile.OpenPassword = value; }
		}//OpenPassword

		/// <summary>
		/// Specifies the password a user must enter to edit the security settings for this PDF.
		/// </summary>
		public string PermissionPassword
		{
			get { return this.m_oOcrProfile.PermissionPassword; }
			set { this.m_oOcrProfile.PermissionPassword = value; }
		}//PermissionPassword

		/// <summary>
		/// Determines compression for text and line art in all occurrence.
		/// </summary>
		public int PictureColor
		{
			get { return this.m_oOcrProfile.PictureColor; }
			set { this.m_oOcrProfile.PictureColor = value; }
		}//PictureColor

		/// <summary>
		/// Flow information around pictures outside the detected line number zone for documents.
		/// </summary>
		public bool LineNumberingZones
		{
			get { return this.m_oOcrProfile.LineNumberingZones; }
			set { this.m_oOcrProfile.LineNumberingZones = value; }
		}//LineNumberingZones

		/// <summary>
		/// Controls emulation of a version of Acrobat Reader for user access permissions.Full
		/// manual control of permissions can be obtained via:
		/// "AllowAccessibility Enabled"
		/// "AllowCopyExtract Enabled"
		/// "AllowEditing Enabled"
		/// "AllowEmbedding Enabled"
		/// "AllowFormFillIn Enabled"
		/// "AllowModify Enabled"
		/// "AllowPrint Enabled"
		/// ...which allows for permissions beyond those of Adobe Acrobat.
		/// </summary>
		public int Compatibility
		{
			get { return this.m_oOcrProfile.Compatibility; }
			set { this.m_oOcrProfile.Compatibility = value; }
		}//Compatibility

		/// <summary>
		/// Sets the JPG quality for compression of color images in the output PDF.
		/// </summary>
		public int ColorImageQuality
		{
			get { return this.m_oOcrProfile.ColorImageQuality; }
			set { this.m_oOcrProfile.ColorImageQuality = value; }
		}//ColorImageQuality

		/// <summary>
		/// Determines the algorithm used for compressing black and white PDFs.
		/// </summary>
		public int BlackAndWhiteCompression
		{
			get { return this.m_oOcrProfile.BlackAndWhiteCompression; }
			set { this.m_oOcrProfile.BlackAndWhiteCompression = value; }
		}//BlackAndWhiteCompression

		/// <summary>
		/// Determines the algorithm used for compressing color and grey scale PDFs.
		/// </summary>
		public int ColorAndGrayscaleCompression
		{
			get { return this.m_oOcrProfile.ColorAndGrayscaleCompression; }
			set { this.m_oOcrProfile.ColorAndGrayscaleCompression = value; }
		}//ColorAndGrayscaleCompression

		/// <summary>
		/// Determines what type of data is output when exporting to a PDF.
		/// </summary>
		public int PageContent
		{
			get { return this.m_oOcrProfile.PageContent; }
			set { this.m_oOcrProfile.PageContent = value; }
		}//PageContent

		/// <summary>
		/// Determines whether or not to apply "higher than 40 bit" strength encryption to PDF output.
		/// Not all software may be able to open/use output PDFs.
		/// </summary>
		public int SecurityMode
		{
			get { return this.m_oOcrProfile.SecurityMode; }
			set { this.m_oOcrProfile.SecurityMode = value; }
		}//SecurityMode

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

	}//PdfOcrProfile
}
