/*
 * Serves as the COM entry point for the stored profile set. Each Add method turns a COM profile
 * into its serialization counterpart through OcrProfileHelper and passes it to ProfilesStorageMgr.
 * Each Get method walks one typed list of that manager and converts every non-null entry back into
 * a COM object inside a new collection. LoadProfiles, SaveProfiles and the Remove methods delegate
 * to the storage manager and turn any exception into false. Both helper objects are created once
 * and shared by every call, so all calls on one instance act on the same in-memory profile set.
 */
using System;
using System.Runtime.InteropServices;

using Galtarix.Vrs.OcrProfile.Serialization;

namespace Galtarix.Vrs.OcrProfileCom
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("fa223b35-c175-11ed-966a-000c29043ee4")]
    public class OcrProfileMgr : IOcrProfileMgr
    {
        #region Constructor

        /// <summary>
        /// These two fields are assigned only here and never reassigned in this class, so they stay
        /// non-null for the life of the instance.
        /// </summary>
        public OcrProfileMgr()
        {
            m_oProfilesStorageMgr = new Galtarix.Vrs.OcrProfile.Serialization.ProfilesStorageMgr();
            m_oProfileHelper = new OcrProfileHelper();
        }

        #endregion
        
        #region IOcrProfileMgr Members

        /// <summary>
        /// Returns -1 for a null profile without touching storage. Otherwise it returns whatever
        /// ProfilesStorageMgr.Add reports for the converted object. Exceptions from the conversion
        /// or from Add are not caught here.
        /// </summary>
        public int AddDocxOcrProfile(IDocxOcrProfile profile)
        {
            if (profile != null)
            {
                Galtarix.Vrs.OcrProfile.Serialization.DocxOcrProfile serializationProfile = m_oProfileHelper.ConvertFromComDocxOcrProfile(profile);
                return m_oProfilesStorageMgr.Add(serializationProfile);
            }
            return -1;
        }

        /// <summary>
        /// Same flow as AddDocxOcrProfile for PDF profiles: -1 on null, otherwise the storage
        /// manager's result.
        /// </summary>
        public int AddPdfOcrProfile(IPdfOcrProfile profile)
        {
            if (profile != null)
            {
                Galtarix.Vrs.OcrProfile.Serialization.PdfOcrProfile serializationProfile = m_oProfileHelper.ConvertFromComPdfOcrProfile(profile);
                return m_oProfilesStorageMgr.Add(serializationProfile);
            }
            return -1;
        }

        /// <summary>
        /// Same flow for PowerPoint profiles.
        /// </summary>
        public int AddPptxOcrProfile(IPptxOcrProfile profile)
        {
            if (profile != null)
            {
                Galtarix.Vrs.OcrProfile.Serialization.PptxOcrProfile serializationProfile = m_oProfileHelper.ConvertFromComPptxOcrProfile(profile);
                return m_oProfilesStorageMgr.Add(serializationProfile);
            }
            return -1;
        }

        /// <summary>
        /// Same flow for Excel profiles.
        /// </summary>
        public int AddXlsxOcrProfile(IXlsxOcrProfile profile)
        {
            if (profile != null)
            {
                Galtarix.Vrs.OcrProfile.Serialization.XlsxOcrProfile serializationProfile = m_oProfileHelper.ConvertFromComXlsxOcrProfile(profile);
                return m_oProfilesStorageMgr.Add(serializationProfile);
            }
            return -1;
        }

        /// <summary>
        /// Builds a new collection on every call, so an empty stored list yields an empty
        /// collection rather than null. The typed foreach casts each entry to the Docx
        /// serialization type, so an entry of another type would throw InvalidCastException. Null
        /// entries are skipped, so the returned count can be smaller than the stored list.
        /// </summary>
        public IDorvolinVrsCollection GetDocxProfiles()
        {
            IDorvolinVrsCollection comProfiles = new DorvolinVrsCollection();

            if (m_oProfilesStorageMgr != null)
            {
                foreach (Galtarix.Vrs.OcrProfile.Serialization.DocxOcrProfile serializationProfile in m_oProfilesStorageMgr.DocxOcrProfiles)
                {
                    if (serializationProfile != null)
                    {
                        IDocxOcrProfile comProfile = m_oProfileHelper.ConvertToComDocxOcrProfile(serializationProfile);
                        comProfiles.Add(comProfile);
                    }
                }
            }
            return comProfiles;
        }

        /// <summary>
        /// Same pattern as GetDocxProfiles over the PDF list, including the cast and the skipping
        /// of null entries.
        /// </summary>
        public IDorvolinVrsCollection GetPdfProfiles()
        {
            IDorvolinVrsCollection comProfiles = new DorvolinVrsCollection();

            if (m_oProfilesStorageMgr != null)
            {
                foreach (Galtarix.Vrs.OcrProfile.Serialization.PdfOcrProfile serializationProfile in m_oProfilesStorageMgr.PdfOcrProfiles)
                {
                    if (serializationProfile != null)
                    {
                        IPdfOcrProfile comProfile = m_oProfileHelper.ConvertToComPdfOcrProfile(serializationProfile);
                        comProfiles.Add(comProfile);
                    }
                }
            }
            return comProfiles;
        }

        public IDorvolinVrsCollection GetPptxProfiles()
        {
            IDorvolinVrsCollection comProfiles = new DorvolinVrsCollection();

            if (m_oProfilesStorageMgr != null)
            {
                foreach (Galtarix.Vrs.OcrProfile.Serialization.PptxOcrProfile serializationProfile in m_oProfilesStorageMgr.PptxOcrProfiles)
                {
                    if (serializationProfile != null)
                    {
                        IPptxOcrProfile comProfile = m_oProfileHelper.ConvertToComPptxOcrProfile(serializationProfile);
                        comProfiles.Add(comProfile);
                    }
                }
            }
            return comProfiles;
        }

        public IDorvolinVrsCollection GetXlsxProfiles()
        {
            IDorvolinVrsCollection comProfiles = new DorvolinVrsCollection();

            if (m_oProfilesStorageMgr != null)
            {
                foreach (Galtarix.Vrs.OcrProfile.Serialization.XlsxOcrProfile serializationProfile in m_oProfilesStorageMgr.XlsxOcrProfiles)
                {
                    if (serializationProfile != null)
                    {
                        IXlsxOcrProfile comProfile = m_oProfileHelper.ConvertToComXlsxOcrProfile(serializationProfile);
                        comProfiles.Add(comProfile);
                    }
                }
            }
            return comProfiles;
        }

        /// <summary>
        /// Returns true only when the storage manager's load returns without throwing. Any
        /// exception is swallowed and reported as false.
        /// </summary>
        public bool LoadProfiles()
        {
            try
            {
                if (m_oProfilesStorageMgr != null)
                {
                    m_oProfilesStorageMgr.LoadProfiles();
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
        
        /// <summary>
        /// Converts the COM enum to the serialization enum before the lookup. There is no try
        /// block, so a failure in either step reaches the COM caller as an error result rather than
        /// as false.
        /// </summary>
        public bool ProfileNameExists(string strProfileName, ProfileType comProfileType)
        {
            Galtarix.Vrs.OcrProfile.Serialization.ProfileType serializationProfileType = m_oProfileHelper.ConvertFromComProfileType(comProfileType);
            return m_oProfilesStorageMgr.ProfileNameExists(strProfileName, serializationProfileType);
        }

        /// <summary>
        /// Catches every exception and returns false, so the caller learns that saving failed but
        /// not why.
        /// </summary>
        public bool SaveProfiles()
        {
            try
            {
                m_oProfilesStorageMgr.SaveProfiles();
                return true;
            }
            catch { }
            return false;
        }
        
        /// <summary>
        /// Returns the storage manager's own result, or false if it throws. A false result
        /// therefore does not say which of the two happened.
        /// </summary>
        public bool RemoveDocxOcrProfile(string strProfileName)
        {
            try
            {
                return m_oProfilesStorageMgr.RemoveDocxOcrProfile(strProfileName);
            }
            catch { }
            return false;
        }

        public bool RemovePdfOcrProfile(string strProfileName)
        {
            try
            {
                return m_oProfilesStorageMgr.RemovePdfOcrProfile(strProfileName);
            }
            catch { }
            return false;
        }

        public bool RemovePptxOcrProfile(string strProfileName)
        {
            try
            {
                return m_oProfilesStorageMgr.RemovePptxOcrProfile(strProfileName);
            }
            catch { }
            return false;
        }

        public bool RemoveXlsxOcrProfile(string strProfileName)
        {
            try
            {
                return m_oProfilesStorageMgr.RemoveXlsxOcrProfile(strProfileName);
            }
            catch { }
            return false;
        }
        
        #endregion

        #region Helper Variables

        /// <summary>
        /// Holds the profile lists that every Add, Get, Remove, Load and Save call on this instance
        /// reads or changes.
        /// </summary>
        private ProfilesStorageMgr m_oProfilesStorageMgr;
        /// <summary>
        /// Performs every conversion between COM and serialization profiles and enums for this
        /// class.
        /// </summary>
        private OcrProfileHelper m_oProfileHelper;

        #endregion

    }
}
