/*
 * Stand-in for the profile store of Galtarix.Vrs.OcrProfile.Serialization. The profiles are kept,
 * per type and sorted by name, in one XML file: the file named by the environment variable
 * VRS_OCR_PROFILES, else OcrProfiles.xml in the user's local application data folder under
 * Galtarix/Vrs. A profile name is unique within its type (compared without regard to case).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Galtarix.Vrs.OcrProfile.Serialization
{
    /// <summary>The XML file's content.</summary>
    [XmlRoot("OcrProfiles")]
    public class OcrProfilesFile
    {
        [XmlElement("DocxOcrProfile")] public List<DocxOcrProfile> Docx = new List<DocxOcrProfile>();
        [XmlElement("PdfOcrProfile")] public List<PdfOcrProfile> Pdf = new List<PdfOcrProfile>();
        [XmlElement("PptxOcrProfile")] public List<PptxOcrProfile> Pptx = new List<PptxOcrProfile>();
        [XmlElement("XlsxOcrProfile")] public List<XlsxOcrProfile> Xlsx = new List<XlsxOcrProfile>();
    }

    public class ProfilesStorageMgr
    {
        private OcrProfilesFile m_oProfiles = new OcrProfilesFile();

        public static string FilePath
        {
            get
            {
                string strPath = Environment.GetEnvironmentVariable("VRS_OCR_PROFILES");
                if (string.IsNullOrEmpty(strPath))
                    strPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Galtarix", "Vrs", "OcrProfiles.xml");
                return strPath;
            }
        }

        public IEnumerable<DocxOcrProfile> DocxOcrProfiles { get { return m_oProfiles.Docx; } }
        public IEnumerable<PdfOcrProfile> PdfOcrProfiles { get { return m_oProfiles.Pdf; } }
        public IEnumerable<PptxOcrProfile> PptxOcrProfiles { get { return m_oProfiles.Pptx; } }
        public IEnumerable<XlsxOcrProfile> XlsxOcrProfiles { get { return m_oProfiles.Xlsx; } }

        public int Add(DocxOcrProfile profile) { return Add(m_oProfiles.Docx, profile); }
        public int Add(PdfOcrProfile profile) { return Add(m_oProfiles.Pdf, profile); }
        public int Add(PptxOcrProfile profile) { return Add(m_oProfiles.Pptx, profile); }
        public int Add(XlsxOcrProfile profile) { return Add(m_oProfiles.Xlsx, profile); }

        public bool RemoveDocxOcrProfile(string strName) { return m_oProfiles.Docx.RemoveAll(p => SameName(p, strName)) > 0; }
        public bool RemovePdfOcrProfile(string strName) { return m_oProfiles.Pdf.RemoveAll(p => SameName(p, strName)) > 0; }
        public bool RemovePptxOcrProfile(string strName) { return m_oProfiles.Pptx.RemoveAll(p => SameName(p, strName)) > 0; }
        public bool RemoveXlsxOcrProfile(string strName) { return m_oProfiles.Xlsx.RemoveAll(p => SameName(p, strName)) > 0; }

        /// <summary>Whether a profile of the given type (of any type for Unknown) has the name.</summary>
        public bool ProfileNameExists(string strName, ProfileType eType)
        {
            return AllProfiles().Any(p => (eType == ProfileType.Unknown || p.ProfileType == eType) && SameName(p, strName));
        }

        /// <summary>Reads the XML file; with no file there are no profiles.</summary>
        public void LoadProfiles()
        {
            string strPath = FilePath;
            if (!File.Exists(strPath))
            {
                m_oProfiles = new OcrProfilesFile();
                return;
            }
            using (FileStream stream = File.OpenRead(strPath))
                m_oProfiles = (OcrProfilesFile)new XmlSerializer(typeof(OcrProfilesFile)).Deserialize(stream);
        }

        public void SaveProfiles()
        {
            string strPath = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(strPath)));
            using (FileStream stream = File.Create(strPath))
                new XmlSerializer(typeof(OcrProfilesFile)).Serialize(stream, m_oProfiles);
        }

        private IEnumerable<OcrProfile> AllProfiles()
        {
            return m_oProfiles.Docx.Cast<OcrProfile>().Concat(m_oProfiles.Pdf).Concat(m_oProfiles.Pptx).Concat(m_oProfiles.Xlsx);
        }

        private static bool SameName(OcrProfile profile, string strName)
        {
            return string.Equals(profile.Name, strName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Inserts in name order; returns the profile's index, or -1 when its name is taken.</summary>
        private static int Add<T>(List<T> profiles, T profile) where T : OcrProfile
        {
            if (profile == null || profiles.Any(p => SameName(p, profile.Name)))
                return -1;
            int nIndex = profiles.FindIndex(p => string.Compare(p.Name, profile.Name, StringComparison.OrdinalIgnoreCase) > 0);
            if (nIndex < 0)
                nIndex = profiles.Count;
            profiles.Insert(nIndex, profile);
            return nIndex;
        }
    }
}
