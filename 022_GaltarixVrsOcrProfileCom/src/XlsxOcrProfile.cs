/*
 * Exposes one Excel-output OCR profile to COM by wrapping a serialization XlsxOcrProfile and
 * forwarding its settings, with no checks. Languages and ProfileType are the exceptions:
 * OcrProfileHelper converts them between COM and serialization forms on each access. The
 * constructor creates the wrapped object and the helper, then sets the type to Xlsx, so
 * OcrProfileMgr.AddXlsxOcrProfile receives a correctly typed profile. Beside the shared settings,
 * this class carries PageColor and two sheet-naming strings.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace Galtarix.Vrs.OcrProfileCom
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Vrs.XlsxOcrProfile")]
    [Guid("fa223b34-c175-11ed-966a-000c29043ee4")]
    public class XlsxOcrProfile : IXlsxOcrProfile
    {
        #region Constructor

        /// <summary>
        /// m_oProfileHelper is created before ProfileType is set because SetProfileType calls into
        /// it. Reversing these steps would throw NullReferenceException.
        /// </summary>
        public XlsxOcrProfile()
        {
            m_oOcrProfile = new Galtarix.Vrs.OcrProfile.Serialization.XlsxOcrProfile();
            m_oProfileHelper = new OcrProfileHelper();
            
            ProfileType = ProfileType.Xlsx;
        }

        #endregion

        #region IXlsxOcrProfile Members

        /// <summary>
        /// Stored unchanged, so any int value reaches the wrapped object.
        /// </summary>
        public int EnginePerformance
        {
            get { return m_oOcrProfile.EnginePerformance; }
            set { m_oOcrProfile.EnginePerformance = value; }
        }

        public bool OcrEnabled
        {
            get { return m_oOcrProfile.OcrEnabled; }
            set { m_oOcrProfile.OcrEnabled = value; }
        }

        /// <summary>
        /// Each read rebuilds the COM collection from OcrLanguages. Writing happens only through
        /// the setter.
        /// </summary>
        public IDorvolinVrsCollection Languages
        {
            get { return GetLanguages(); }
            set { SetLanguages(value); }
        }

        /// <summary>
        /// The null branch is reached only if m_oOcrProfile is null, which the constructor
        /// prevents.
        /// </summary>
        private IDorvolinVrsCollection GetLanguages()
        {
            IDorvolinVrsCollection comLanguages = null;

            if (m_oOcrProfile != null)
            {
                comLanguages = m_oProfileHelper.ConvertToComLanguages(m_oOcrProfile.OcrLanguages);
            }

            return comLanguages;
        }

        /// <summary>
        /// A null conversion result leaves the current languages in place. An empty result replaces
        /// them with an empty array.
        /// </summary>
        private void SetLanguages(IDorvolinVrsCollection comLangs)
        {
            List<Galtarix.Vrs.OcrProfile.Serialization.OcrLanguage> langs = m_oProfileHelper.ConvertFromComLanguages(comLangs);

            if (langs != null)
            {
                m_oOcrProfile.OcrLanguages = langs.ToArray();
            }
        }

        /// <summary>
        /// Document property strings are copied across unchanged, including null and empty values.
        /// </summary>
        public string DocAuthor
        {
            get { return m_oOcrProfile.DocAuthor; }
            set { m_oOcrProfile.DocAuthor = value; }
        }

        public string DocCategory
        {
            get { return m_oOcrProfile.DocCategory; }
            set { m_oOcrProfile.DocCategory = value; }
        }

        public string DocComments
        {
            get { return m_oOcrProfile.DocComments; }
            set { m_oOcrProfile.DocComments = value; }
        }

        public string DocCompany
        {
            get { return m_oOcrProfile.DocCompany; }
            set { m_oOcrProfile.DocCompany = value; }
        }

        public string DocKeywords
        {
            get { return m_oOcrProfile.DocKeywords; }
            set { m_oOcrProfile.DocKeywords = value; }
        }

        public string DocManager
        {
            get { return m_oOcrProfile.DocManager; }
            set { m_oOcrProfile.DocManager = value; }
        }

        public string DocSubject
        {
            get { return m_oOcrProfile.DocSubject; }
            set { m_oOcrProfile.DocSubject = value; }
        }

        public string DocTitle
        {
            get { return m_oOcrProfile.DocTitle; }
            set { m_oOcrProfile.DocTitle = value; }
        }

        /// <summary>
        /// Pictures, RetainColor and TextType accept any int, with no check in this class.
        /// </summary>
        public int Pictures
        {
            get { return m_oOcrProfile.Pictures; }
            set { m_oOcrProfile.Pictures = value; }
        }

        public int RetainColor
        {
            get { return m_oOcrProfile.RetainColor; }
            set { m_oOcrProfile.RetainColor = value; }
        }

        public int TextType
        {
            get { return m_oOcrProfile.TextType; }
            set { m_oOcrProfile.TextType = value; }
        }

        public string CodePage
        {
            get { return m_oOcrProfile.CodePage; }
            set { m_oOcrProfile.CodePage = value; }
        }

        public bool SystemCodePage
        {
            get { return m_oOcrProfile.SystemCodePage; }
            set { m_oOcrProfile.SystemCodePage = value; }
        }

        /// <summary>
        /// Not set by the constructor, so it starts at whatever the wrapped serialization object
        /// holds.
        /// </summary>
        public int ClassVersion
        {
            get { return m_oOcrProfile.ClassVersion; }
            set { m_oOcrProfile.ClassVersion = value; }
        }

        /// <summary>
        /// Duplicate names are not detected here. OcrProfileMgr.ProfileNameExists offers that
        /// lookup.
        /// </summary>
        public string Name
        {
            get { return m_oOcrProfile.Name; }
            set { m_oOcrProfile.Name = value; }
        }

        /// <summary>
        /// Reads and writes map through the helper, so the stored value is always the serialization
        /// enum.
        /// </summary>
        public ProfileType ProfileType
        {
            get { return GetProfileType(); }
            set { SetProfileType(value); }
        }

        public int TextDirection
        {
            get { return m_oOcrProfile.TextDirection; }
            set { m_oOcrProfile.TextDirection = value; }
        }

        public int ImageRotation
        {
            get { return m_oOcrProfile.ImageRotation; }
            set { m_oOcrProfile.ImageRotation = value; }
        }

        public int ImageResolutionEnhancement
        {
            get { return m_oOcrProfile.ImageResolutionEnhancement; }
            set { m_oOcrProfile.ImageResolutionEnhancement = value; }
        }

        /// <summary>
        /// Forwarded directly, like the other bool settings.
        /// </summary>
        public bool PageColor
        {
            get { return m_oOcrProfile.PageColor; }
            set { m_oOcrProfile.PageColor = value; }
        }

        /// <summary>
        /// OverviewSheetName and SheetNamePrefix are passed through unchanged. Null, empty or
        /// duplicate values are stored as given.
        /// </summary>
        public string OverviewSheetName
        {
            get { return m_oOcrProfile.OverviewSheetName; }
            set { m_oOcrProfile.OverviewSheetName = value; }
        }

        public string SheetNamePrefix
        {
            get { return m_oOcrProfile.SheetNamePrefix; }
            set { m_oOcrProfile.SheetNamePrefix = value; }
        }

        public bool Bullets
        {
            get { return m_oOcrProfile.Bullets; }
            set { m_oOcrProfile.Bullets = value; }
        }

        public int HeadersFooters
        {
            get { return m_oOcrProfile.HeadersFooters; }
            set { m_oOcrProfile.HeadersFooters = value; }
        }

        public bool PageBreaks
        {
            get { return m_oOcrProfile.PageBreaks; }
            set { m_oOcrProfile.PageBreaks = value; }
        }

        public bool RemovePictures
        {
            get { return m_oOcrProfile.RemovePictures; }
            set { m_oOcrProfile.RemovePictures = value; }
        }

        public bool LineNumberingZones
        {
            get { return m_oOcrProfile.LineNumberingZones; }
            set { m_oOcrProfile.LineNumberingZones = value; }
        }

        /// <summary>
        /// Both split limits accept any int, zero and negatives included.
        /// </summary>
        public int SplitMaxPages
        {
            get { return m_oOcrProfile.SplitMaxPages; }
            set { m_oOcrProfile.SplitMaxPages = value; }
        }

        public int SplitMaxSize
        {
            get { return m_oOcrProfile.SplitMaxSize; }
            set { m_oOcrProfile.SplitMaxSize = value; }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Sole store for this wrapper's settings. The helper is the only other state.
        /// </summary>
        private OcrProfile.Serialization.XlsxOcrProfile m_oOcrProfile;
        private OcrProfileHelper m_oProfileHelper;

        /// <summary>
        /// Converts the serialization enum to its COM form on each read.
        /// </summary>
        private ProfileType GetProfileType()
        {
            return m_oProfileHelper.ConvertToComProfileType(m_oOcrProfile.ProfileType);
        }

        /// <summary>
        /// Converts to the serialization enum before storing. The constructor uses this path to
        /// record Xlsx.
        /// </summary>
        private void SetProfileType(ProfileType comProfileType)
        {
            m_oOcrProfile.ProfileType = m_oProfileHelper.ConvertFromComProfileType(comProfileType);
        }

        #endregion
    }
}
