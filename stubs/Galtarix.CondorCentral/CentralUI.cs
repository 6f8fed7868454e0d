/*
 * Stand-in for CONDORCENTRALLib.CentralUIClass, the CentralUI COM object that holds the capture
 * host's settings and its scanning profiles. It keeps the profiles in its cache folder, the
 * product's profiles folder (<InstallDirectory>/bin/Profiles of the KCIO store): the names in their
 * order and the profile being edited in the file Central.profiles, and each profile's settings in
 * <name>.cps ("id=value" lines). A .cps file put in the folder from outside (a profile downloaded
 * from the repository) joins the list at its end when the settings are read again. The settings
 * shown are the values other callers set by id; "Default settings" is always there. The default
 * scanner is the selected scanner of the KCIO store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace CONDORCENTRALLib
{
    public class CentralUIClass : ICondorAll
    {
        private const string c_DefaultSettings = "Default settings";
        private const string c_ProfileExt = ".cps";
        private readonly List<string> m_Profiles = new List<string>();
        private readonly Dictionary<string, string> m_Settings = new Dictionary<string, string>();
        private string m_Edit = c_DefaultSettings;

        public CentralUIClass()
        {
            Unserialize();
        }

        /// <summary>The cache folder of the profiles.</summary>
        public string Folder
        {
            get
            {
                string installDir = GetConfig(@"KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\Software\Galtarix\VirtualRescan", "InstallDirectory");
                return Path.GetFullPath(Path.Combine(installDir, Path.Combine("bin", "Profiles")));
            }
        }

        private string IndexFile
        {
            get { return Path.Combine(Folder, "Central.profiles"); }
        }

        /// <summary>
        /// The profile list (row, column 0 the name, column 1 its key, here the same), the profile
        /// being edited, the cache folder, the default scanner, or a setting shown.
        /// </summary>
        public object GetSetting(eCondor_SettingID settingId, int index, int field)
        {
            switch (settingId)
            {
                case eCondor_SettingID.eCond_PROGRAM_ID_LIST:
                    return index >= 0 && index < m_Profiles.Count ? m_Profiles[index] : null;
                case eCondor_SettingID.eCond_ProgIDToEdit:
                    return m_Edit;
                case eCondor_SettingID.CS_CacheDirectory:
                    return Folder;
                case eCondor_SettingID.CS_DefaultScanner:
                    return GetConfig(@"KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\Software\Galtarix\Condor\V1.0\ScannerID", "Selected");
            }
            string value;
            return m_Settings.TryGetValue(settingId.ToString(), out value) ? value : null;
        }

        /// <summary>
        /// The profile commands: reload (UnserializeToCentral), add a profile (AddSetting), choose the
        /// profile to edit (ProgIDToEdit), save the settings shown into a profile (VRSProfileSave),
        /// and delete (index 0), move up (1) or down (2) a profile (VRSProfileName). Any other id sets
        /// a setting shown.
        /// </summary>
        public void SetSetting(eCondor_SettingID settingId, ref object value, int index, int field)
        {
            string name = value as string;
            switch (settingId)
            {
                case eCondor_SettingID.eCond_UnserializeToCentral:
                    Unserialize();
                    return;
                case eCondor_SettingID.eCond_AddSetting:
                    if (!m_Profiles.Contains(name))
                    {
                        m_Profiles.Add(name);
                        WriteProfile(name);
                    }
                    break;
                case eCondor_SettingID.eCond_ProgIDToEdit:
                    m_Edit = m_Profiles.FirstOrDefault(p => string.Equals(p, name, StringComparison.OrdinalIgnoreCase)) ?? name;
                    break;
                case eCondor_SettingID.CS_VRSProfileSave:
                    WriteProfile(name);
                    return;
                case eCondor_SettingID.CS_VRSProfileName:
                    int position = m_Profiles.IndexOf(name);
                    if (position < 0)
                    {
                        return;
                    }
                    if (index == 0)
                    {
                        m_Profiles.RemoveAt(position);
                        File.Delete(ProfileFile(name));
                    }
                    else
                    {
                        int other = index == 1 ? position - 1 : position + 1;
                        if (other < 0 || other >= m_Profiles.Count)
                        {
                            return;
                        }
                        m_Profiles[position] = m_Profiles[other];
                        m_Profiles[other] = name;
                    }
                    break;
                default:
                    m_Settings[settingId.ToString()] = Convert.ToString(value);
                    return;
            }
            WriteIndex();
        }

        /// <summary>0 saves the settings shown into the profile being edited; 1 loads that profile's settings.</summary>
        public void Serialize(short target)
        {
            if (target == 0)
            {
                WriteProfile(m_Edit);
                WriteIndex();
            }
            else if (File.Exists(ProfileFile(m_Edit)))
            {
                m_Settings.Clear();
                foreach (string line in File.ReadAllLines(ProfileFile(m_Edit)))
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0)
                    {
                        m_Settings[line.Substring(0, equals)] = line.Substring(equals + 1);
                    }
                }
            }
        }

        /// <summary>Reads the list again: the stored order, less the profiles whose file is gone, then the new files.</summary>
        private void Unserialize()
        {
            m_Profiles.Clear();
            if (File.Exists(IndexFile))
            {
                string[] lines = File.ReadAllLines(IndexFile);
                m_Edit = lines.Length > 0 ? lines[0] : c_DefaultSettings;
                m_Profiles.AddRange(lines.Skip(1).Where(p => p.Length > 0 && File.Exists(ProfileFile(p))));
            }
            if (Directory.Exists(Folder))
            {
                foreach (string file in Directory.GetFiles(Folder, "*" + c_ProfileExt).OrderBy(f => f))
                {
                    string name = Path.GetFileNameWithoutExtension(file);
                    if (!m_Profiles.Contains(name))
                    {
                        m_Profiles.Add(name);
                    }
                }
            }
            if (!m_Profiles.Contains(c_DefaultSettings))
            {
                m_Profiles.Insert(0, c_DefaultSettings);
                WriteProfile(c_DefaultSettings);
                WriteIndex();
            }
        }

        private string ProfileFile(string name)
        {
            return Path.Combine(Folder, name + c_ProfileExt);
        }

        private void WriteProfile(string name)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllLines(ProfileFile(name), m_Settings.Select(s => s.Key + "=" + s.Value).ToArray());
        }

        private void WriteIndex()
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllLines(IndexFile, new[] { m_Edit }.Concat(m_Profiles).ToArray());
        }

        private static string GetConfig(string category, string name)
        {
            int size = 0;
            if (KCIO_GetConfigParamStr(category, name, null, ref size, null) != 0)
            {
                return string.Empty;
            }
            var value = new StringBuilder(size);
            return KCIO_GetConfigParamStr(category, name, value, ref size, null) == 0 ? value.ToString() : string.Empty;
        }

        [DllImport("ZalnoNo.dll")]
        private static extern int KCIO_GetConfigParamStr(string category, string name, StringBuilder value, ref int size, string defaultValue);
    }
}
