/*
 * Runs as a COM add-in for Office hosts and adds a ribbon tab with two scan buttons and a
 * scan-profile drop-down. The constructor picks a UI culture from Office's language registry
 * values, keeping it only if a matching satellite resource assembly exists. It also builds the
 * list of enabled profiles from a bit mask in a shared INI file. Office then loads the ribbon XML
 * through GetCustomUI and fills labels, tips, images and drop-down items through the Get
 * callbacks, all keyed by control ID. The selected profile lives in m_eVrsScanProfile, is saved to
 * and restored from the current user's registry, and is passed with the chosen culture and ribbon
 * ID to the scanner host when a scan button is clicked.
 */
using Extensibility;
using Galtarix.Productivity.Office.AddIn;
using Galtarix.Productivity.Office.AddIn.Properties;
using Galtarix.Productivity.Office.Integrations;
using Microsoft.Office.Core;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace VrsProductivity.Addin
{
    /// <summary>
    /// The fixed GUID and ProgId give Office a stable COM identity through which it creates this
    /// class. One instance then serves the connection events, every ribbon callback and the task
    /// pane factory callback, so all fields are shared across them.
    /// </summary>
    [ComVisible(true)]
    [Guid("D325E23C-8C3E-480E-A41B-51E5FC9C069B")]
    [ProgId("VrsProductivity.Addin.Connect")]
    public class Connect : IDTExtensibility2, Microsoft.Office.Core.IRibbonExtensibility, ICustomTaskPaneConsumer
    {
        /// <summary>
        /// Restricting the search path to System32 makes the loader resolve kernel32.dll only from
        /// the system directory. The function returns the number of characters copied into the
        /// buffer, which GetSettingString uses to decide whether to keep its default.
        /// </summary>
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [DllImport("kernel32.dll")]
        internal static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        /// <summary>
        /// Control IDs compared case-insensitively against IRibbonControl.Id in every callback; a
        /// control matching none of them gets an empty string, zero, null or the unknown ID. The
        /// three profile item IDs are the values GetItemID hands out and VrsScanProfileHandler maps
        /// back to a profile.
        /// </summary>
        readonly string cm_strDorvolinCustomScanTabID = "DorvolinCustomScanTab";
        readonly string cm_strDorvolinScanGroupID = "DorvolinScanGroup0";
        readonly string cm_strProfileControlID = "ProfileDropDown";
        /// <summary>
        /// Returned by GetItemID for any control other than the profile drop-down.
        /// </summary>
        readonly string cm_strProfileUnknownID = "UnknownID";
        readonly string cm_strProfileBlackAndWhiteOnlyID = "BlackAndWhiteOnlyID";
        readonly string cm_strProfileColorOrBlackAndWhiteID = "ColorOrBlackAndWhiteID";
        readonly string cm_strProfileColorOnlyID = "ColorOnlyID";
        readonly string cm_strButtonFscnID = "ButtonFscn";
        readonly string cm_strButtonScnPrvID = "ButtonScnPrv";

        /// <summary>
        /// Host application object from OnConnection. It is cleared on host shutdown, and
        /// VrsScanButtonHandler does nothing while it is null; otherwise it is passed by reference
        /// to the scanner host factory.
        /// </summary>
        private object m_oApplicationObject;
        private object m_oAddInInstance;
        private IRibbonUI m_oRibbon;
        /// <summary>
        /// Ribbon ID from the most recent GetCustomUI call, overwritten on each call and later
        /// handed to the scanner host factory.
        /// </summary>
        private string m_strRibbonID;
        /// <summary>
        /// Profiles enabled by the INI bit mask, in the fixed order color only, color or black and
        /// white, black and white only. A drop-down index from Office is a position in this list,
        /// so every GetItem callback needs an index below its Count.
        /// </summary>
        private List<VrsScanProfile> m_oAvailableProfileItems;
        /// <summary>
        /// Profile sent with each scan. The constructor sets it to black and white only,
        /// GetSelectedItemIndex reloads it from the registry, and VrsScanProfileHandler changes and
        /// saves it.
        /// </summary>
        private VrsScanProfile m_eVrsScanProfile;
        /// <summary>
        /// Culture chosen once in the constructor; it sets Resources.Culture for all localized
        /// strings and images and is passed to the scanner host before each scan.
        /// </summary>
        private System.Globalization.CultureInfo m_oCultureInfo;

        /// <summary>
        /// The culture is resolved in this order: UILanguageTag, then the numeric UILanguage, then
        /// each UIFallback entry, then en-US. A candidate passes only if IsVrsApplicableCulture
        /// finds a satellite resource assembly for it, and an exception from any candidate is
        /// swallowed so the next one is tried.
        /// </summary>
        public Connect()
        {
            LogAction("Addin - {0}", nameof(Connect));

            // default
            m_eVrsScanProfile = VrsScanProfile.vrsBlackAndWhiteOnly;
            LogAction("Addin ThreadUILanguage LCID - {0}, {1}", Thread.CurrentThread.CurrentUICulture.LCID, Thread.CurrentThread.CurrentUICulture.Name);

            // Office versions are probed in this order. The first whose LanguageResources key
            // exists under HKCU supplies all three values and stops the loop, even if some values
            // inside it are missing. If no key exists, all three stay null and the code falls
            // through to en-US.
            string[] OfficeVersions = { "14.0", "15.0", "16.0", "17.0" };
            object oUILanguage = null;
            object oUILanguageTag = null;
            object oUIFallback = null;
            bool bUseEnglish = false;

            // The LanguageResource key must be present to determine MUI installation, if it is not then use the Office System setting
            foreach (string strOfficeVer in OfficeVersions)
            {
                string strLanguageKey = string.Format(@"Software\Microsoft\Office\{0}\Common\LanguageResources", strOfficeVer);
                var loregLanguage = Registry.CurrentUser.OpenSubKey(strLanguageKey, false);
                if (loregLanguage != null)
                {
                    using (loregLanguage)
                    {
                        // A missing UILanguage value reads as 1033. A missing tag or fallback
                        // reads as an empty string, which the later null-or-empty check and
                        // string[] cast treat as absent.
                        oUILanguage = loregLanguage.GetValue("UILanguage", 1033, RegistryValueOptions.DoNotExpandEnvironmentNames);
                        // Office 2013 and later versions support the UILanguageTag - note zh-cn uses 'zh-Hans' in the string loresgLanguage.GetValue("UILanguageTag") 
                        oUILanguageTag = loregLanguage.GetValue("UILanguageTag", "", RegistryValueOptions.DoNotExpandEnvironmentNames);
                        // UIFallback is a string array (Vista,Win7,WinXP) e.g. {1033, 2052}
                        oUIFallback = loregLanguage.GetValue("UIFallback", "", RegistryValueOptions.DoNotExpandEnvironmentNames);
                        LogAction("Addin detected UILanguage - {0}, UIFallback - {1}", oUILanguage, oUIFallback.ToString());
                    }
                    break;
                }
            }

            LogAction("Addin using detected UILanguage - {0}, UIFallback - {1}, UILanguageTag - {2}", oUILanguage, oUIFallback?.ToString(), oUILanguageTag);

            // try the UILanguageTag first
            bUseEnglish = false;
            if (oUILanguageTag != null && !string.IsNullOrEmpty(oUILanguageTag.ToString()))
            {
                try
                {
                    // The tag is parsed as a culture name and then passed on as its numeric LCID,
                    // because IsVrsApplicableCulture only accepts numbers; a tag such as "de-DE"
                    // becomes "1031". An unknown tag throws and is ignored, leaving m_oCultureInfo
                    // null.
                    var ci = new System.Globalization.CultureInfo(oUILanguageTag.ToString(), false);
                    // Setting m_oCultureInfo using specific name, e.g ("en-US") 
                    if (IsVrsApplicableCulture(ci.LCID.ToString(), out m_oCultureInfo))
                    {
                        LogAction("Addin using detected UILanguageTag - {0}", oUILanguageTag);
                    }
                }
                catch
                {
                }
            }

            // Reached when the tag was absent or had no resources. If no LanguageResources key was
            // found, oUILanguage is null and bUseEnglish stays false, so the fallback list is
            // skipped and en-US is taken directly.
            if (m_oCultureInfo == null)
            {
                if (oUILanguage != null)
                {
                    try
                    {
                        // Setting m_oCultureInfo using specific name, e.g ("en-US")
                        if (!IsVrsApplicableCulture(oUILanguage.ToString(), out m_oCultureInfo))
                        {
                            bUseEnglish = true;
                        }
                    }
                    catch
                    {
                        bUseEnglish = true;
                    }
                }

                // The fallback list is consulted only when UILanguage was present but had no
                // resources or threw.
                if (bUseEnglish)
                {
                    if (oUIFallback != null)
                    {
                        try
                        {
                            // try UIFallback
                            string[] strArrFallBackLangs = oUIFallback as string[];
                            // Only a multi-string registry value comes back as string[]. A plain
                            // string, including the empty default, fails this cast and leaves the
                            // fallback list unused.
                            if (strArrFallBackLangs != null)
                            {
                                foreach (string strLang in strArrFallBackLangs)
                                {
                                    // The first entry with resources wins. For each rejected
                                    // entry, IsVrsApplicableCulture resets m_oCultureInfo to null,
                                    // so only a later match or the en-US default sets it.
                                    if (!string.IsNullOrEmpty(strLang) && IsVrsApplicableCulture(strLang, out m_oCultureInfo))
                                    {
                                        bUseEnglish = false;
                                        break;
                                    }
                                }
                            }
                        }
                        catch
                        {
                            bUseEnglish = true;
                        }
                    }
                }

                // nothing detected so use default
                if (bUseEnglish || m_oCultureInfo == null)
                {
                    // en-US is used without checking for its resource assembly.
                    m_oCultureInfo = new System.Globalization.CultureInfo("en-US");
                    LogAction("Addin unable to detect m_oCultureInfo.Name, uses default ", m_oCultureInfo.Name);
                }
            }

            LogAction("Addin m_oCultureInfo.Name - {0}", m_oCultureInfo.Name);
            // Setting Resources.Culture here, before any ribbon callback runs, makes every later
            // Resources lookup use the chosen language.
            Resources.Culture = m_oCultureInfo;

            m_oAvailableProfileItems = new List<VrsScanProfile>();

            // get enabled profiles.
            long nProfiles = GetDestopProductivityProfiles();
            // Bit 0 enables color only, bit 1 color or black and white, and bit 2 black and white
            // only; higher bits are ignored. For example, Profiles=5 gives the list [color only,
            // black and white only], so drop-down index 1 is black and white only. A value of 0,
            // or a missing INI file, leaves the list and the drop-down empty.
            if ((nProfiles & 0x0001) > 0)
                m_oAvailableProfileItems.Add(VrsScanProfile.vrsColorOnly);
            if ((nProfiles & 0x0002) > 0)
                m_oAvailableProfileItems.Add(VrsScanProfile.vrsColorOrBlackAndWhite);
            if ((nProfiles & 0x0004) > 0)
                m_oAvailableProfileItems.Add(VrsScanProfile.vrsBlackAndWhiteOnly);
        }

        /// <summary>
        /// Accepts only a numeric LCID string such as "1033". Returns true when a satellite
        /// resource assembly exists beside this assembly for the culture, its parent or a Chinese
        /// script group; oCultureInfo then holds the culture to use, otherwise it is null. Any
        /// exception, such as an LCID the system does not know, yields false.
        /// </summary>
        private bool IsVrsApplicableCulture(string strCultureId, out System.Globalization.CultureInfo oCultureInfo)
        {
            bool bReturn = false;

            oCultureInfo = null;
            LogAction("Addin IsVrsApplicableCulture - strCultureId - {0}", strCultureId);
            try
            {
                int iLCID = 0;
                System.Globalization.CultureInfo ciCulture = null;
                // Culture names such as "en-US" fail this parse and return false.
                if (!int.TryParse(strCultureId, out iLCID))
                    return false;


                ciCulture = new System.Globalization.CultureInfo(iLCID);

                // For example, LCID 1033 is en-US, whose parent is en.
                string strParentName = (ciCulture != null && ciCulture.Parent != null) ? ciCulture.Parent.Name : "";
                string strCurrentName = ciCulture.Name;
                // This default name is used only when the assembly location is null. Otherwise the
                // name is built from the loaded file, so Foo.dll becomes Foo.resources.dll, looked
                // up in a subfolder named after the culture.
                string strResourceDllName = "Galtarix.Productivity.Office.AddIn.resources.dll";
                string strAddinPath = ".\\";
                string location = Assembly.GetExecutingAssembly().Location;
                if (location != null)
                {
                    strAddinPath = Path.GetDirectoryName(location);
                    strResourceDllName = Path.GetFileNameWithoutExtension(location);
                    if (!string.IsNullOrEmpty(strResourceDllName))
                        strResourceDllName = $"{strResourceDllName}.resources.dll";
                }

                LogAction("Addin IsVrsApplicableCulture - strParentName - {0}, strCurrentName - {1}", strParentName, strCurrentName);
                // The parent-language folder is checked first, so for 1033 a folder named en
                // counts, and the returned culture is still the specific en-US rather than en.
                if (File.Exists(System.IO.Path.Combine(strAddinPath, strParentName, strResourceDllName)))
                {
                    bReturn = true;
                    LogAction("Addin IsVrsApplicableCulture - checking {0}", strParentName);

                    // Any Portuguese culture whose parent pt folder exists is switched to pt-BR
                    // when a pt-BR folder also exists; for 2070 (pt-PT) with both folders present,
                    // the result is pt-BR.
                    if ((strCurrentName.Compare("pt-BR") == 0 || strParentName.Compare("pt") == 0)
                        && File.Exists(System.IO.Path.Combine(strAddinPath, "pt-BR", strResourceDllName)))
                    {
                        oCultureInfo = new System.Globalization.CultureInfo("pt-BR");
                    }
                    else
                    {
                        oCultureInfo = new System.Globalization.CultureInfo(ciCulture.LCID);
                    }
                }
                else if (File.Exists(System.IO.Path.Combine(strAddinPath, strCurrentName, strResourceDllName)))
                {
                    // Reached only when no parent folder matched, for example when resources ship
                    // only in a region-specific folder such as de-DE.
                    bReturn = true;
                    LogAction("Addin IsVrsApplicableCulture - checking {0}", strCurrentName);
                    oCultureInfo = new System.Globalization.CultureInfo(ciCulture.LCID);
                }
                else if ((strCurrentName.Compare("zh-CHS") == 0 || strCurrentName.Compare("zh-CN") == 0
                    || strCurrentName.Compare("zh-Hans-HK") == 0 || strCurrentName.Compare("zh-Hans-MO") == 0
                    || strCurrentName.Compare("zh-SG") == 0 || strCurrentName.Compare("zh-Hans") == 0
                    ) && File.Exists(System.IO.Path.Combine(strAddinPath, "zh-Hans", strResourceDllName)))
                {
                    // if the operating region is any Simplified Chinese locale and the Simplified Chinese resource DLL is present, use that.
                    bReturn = true;
                    LogAction("Addin IsVrsApplicableCulture - checking {0}",
                        "zh-CHS, zh-CN, zh-Hans-HK, zh-Hans-MO, zh-SG, zh-Hans");
                    // The neutral zh-Hans culture is returned whichever Simplified Chinese name
                    // matched, so zh-SG and zh-CN both load the zh-Hans resources; the Traditional
                    // branch below does the same with zh-Hant.
                    oCultureInfo = new System.Globalization.CultureInfo("zh-Hans");
                }
                else if ((strCurrentName.Compare("zh-CHT") == 0 || strCurrentName.Compare("zh-HK") == 0
                    || strCurrentName.Compare("zh-MO") == 0 || strCurrentName.Compare("zh-TW") == 0
                    || strCurrentName.Compare("zh-Hant") == 0
                    ) && File.Exists(System.IO.Path.Combine(strAddinPath, "zh-Hant", strResourceDllName)))
                {
                    // if the operating region is any Traditional Chinese locale and the Traditional Chinese resource DLL is present, use that.
                    bReturn = true;
                    LogAction("Addin IsVrsApplicableCulture - checking {0}", "zh-CHT, zh-HK, zh-MO, zh-TW, zh-Hant");
                    oCultureInfo = new System.Globalization.CultureInfo("zh-Hant");
                }
            }
            catch
            {
                // Failure also clears the out value, so a caller passing its field, as the
                // constructor does, is left with null.
                bReturn = false;
                oCultureInfo = null;
            }

            return bReturn;
        }

        /// <summary>
        /// Stores the host objects that VrsScanButtonHandler needs. Every connect mode except
        /// after-startup forwards to OnStartupComplete, which only logs.
        /// </summary>
        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            LogAction("Addin - {0}", nameof(OnConnection));
            m_oApplicationObject = application;
            m_oAddInInstance = addInInst;

            switch (connectMode)
            {
                case ext_ConnectMode.ext_cm_AfterStartup:
                    break;
                case ext_ConnectMode.ext_cm_CommandLine:
                    OnStartupComplete(ref custom);
                    break;
                case ext_ConnectMode.ext_cm_External:
                    OnStartupComplete(ref custom);
                    break;
                case ext_ConnectMode.ext_cm_Solution:
                    OnStartupComplete(ref custom);
                    break;
                case ext_ConnectMode.ext_cm_Startup:
                    OnStartupComplete(ref custom);
                    break;
                case ext_ConnectMode.ext_cm_UISetup:
                    OnStartupComplete(ref custom);
                    break;
            }
        }

        /// <summary>
        /// On host shutdown only the stored references are cleared. For every other mode they are
        /// kept, and OnBeginShutdown is called directly here.
        /// </summary>
        public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
        {
            LogAction("Addin - {0}", nameof(OnDisconnection));
            switch (disconnectMode)
            {
                case ext_DisconnectMode.ext_dm_HostShutdown:
                    m_oApplicationObject = null;
                    m_oAddInInstance = null;
                    break;
                case ext_DisconnectMode.ext_dm_SolutionClosed:
                    break;
                case ext_DisconnectMode.ext_dm_UISetupComplete:
                    break;
                case ext_DisconnectMode.ext_dm_UserClosed:
                    break;
            }
            if (disconnectMode != ext_DisconnectMode.ext_dm_HostShutdown)
            {
                OnBeginShutdown(ref custom);
            }
        }

        public void OnAddInsUpdate(ref Array custom)
        {
            LogAction("Addin - {0}", nameof(OnAddInsUpdate));
        }

        public void OnStartupComplete(ref Array custom)
        {
            LogAction("Addin - {0}", nameof(OnStartupComplete));
        }

        public void OnBeginShutdown(ref Array custom)
        {
            LogAction("Addin - {0}", nameof(OnBeginShutdown));
        }

        /// <summary>
        /// Office calls this with a ribbon ID. The embedded CustomUI.xml is returned only for
        /// workbook, presentation, document, mail compose and appointment windows, compared
        /// case-insensitively, and an empty string gives that ribbon no custom UI. The ID is stored
        /// either way, so m_strRibbonID reflects the last window type queried.
        /// </summary>
        public string GetCustomUI(string strRibbonID)
        {
            LogAction("Addin - {0}, RibbonID: {1}", nameof(GetCustomUI), strRibbonID);
            m_strRibbonID = strRibbonID;
            if (m_strRibbonID.Compare("Microsoft.Excel.Workbook") == 0
                || m_strRibbonID.Compare("Microsoft.PowerPoint.Presentation") == 0
                || m_strRibbonID.Compare("Microsoft.Word.Document") == 0
                || m_strRibbonID.Compare("Microsoft.Outlook.Mail.Compose") == 0
                || m_strRibbonID.Compare("Microsoft.Outlook.Appointment") == 0)
            {
                return this.GetResource("CustomUI.xml");
            }

            return string.Empty;
        }

        public void OnLoad(IRibbonUI ribbon)
        {
            LogAction("Addin - {0}", nameof(OnLoad));
            // The ribbon object is kept for the add-in's lifetime.
            m_oRibbon = ribbon;
        }

        /// <summary>
        /// Supplies labels for the tab, the group, both buttons and the drop-down, read from
        /// Resources in the culture chosen by the constructor. Any other ID gets an empty label.
        /// </summary>
        public string GetLabel(IRibbonControl control)
        {
            LogAction("Addin - {0}, ControlID: {1}", nameof(GetLabel), control.Id);
            string strLabel = "";

            if (cm_strDorvolinCustomScanTabID.Compare(control.Id) == 0)
            {
                strLabel = Resources.VRS_PRODUCTIVITY_RIBBON;
            }
            else if (cm_strDorvolinScanGroupID.Compare(control.Id) == 0)
            {
                strLabel = Resources.VRS_SCAN_GROUP_LABEL;
            }
            else if (cm_strButtonFscnID.Compare(control.Id) == 0)
            {
                strLabel = Resources.CMD_FAST_SCAN;
            }
            else if (cm_strButtonScnPrvID.Compare(control.Id) == 0)
            {
                strLabel = Resources.CMD_SCAN_WITH_PREVIEW;
            }
            else if (cm_strProfileControlID.Compare(control.Id) == 0)
            {
                strLabel = Resources.TEXT_CONTROL_PROFILE;
            }

            return strLabel;
        }

        /// <summary>
        /// Only the two scan buttons have descriptions.
        /// </summary>
        public string GetDescription(IRibbonControl control)
        {
            LogAction("Addin - {0}, ControlID: {1}", nameof(GetDescription), control.Id);
            string strDescription = "";

            if (cm_strButtonFscnID.Compare(control.Id) == 0)
            {
                strDescription = Resources.CMD_FAST_SCAN_DESCRIPTION;
            }
            else if (cm_strButtonScnPrvID.Compare(control.Id) == 0)
            {
                strDescription = Resources.CMD_SCAN_WITH_PREVIEW_DESCRIPTION;
            }

            return strDescription;
        }

        /// <summary>
        /// The screentip and the supertip below cover both buttons and the drop-down; other IDs get
        /// empty strings.
        /// </summary>
        public string GetScreentip(IRibbonControl control)
        {
            LogAction("Addin - {0}, ControlID: {1}", nameof(GetScreentip), control.Id);
            string strTip = "";

            if (cm_strButtonFscnID.Compare(control.Id) == 0)
            {
                strTip = Resources.CMD_FAST_SCAN_SCREENTIP;
            }
            else if (cm_strButtonScnPrvID.Compare(control.Id) == 0)
            {
                strTip = Resources.CMD_SCAN_WITH_PREVIEW_SCREENTIP;
            }
            else if (cm_strProfileControlID.Compare(control.Id) == 0)
            {
                strTip = Resources.TEXT_CONTROL_PROFILE_SCREENTIP;
            }

            return strTip;
        }

        public string GetSupertip(IRibbonControl control)
        {
            LogAction("Addin - {0}, ControlID: {1}", nameof(GetSupertip), control.Id);
            string strTip = "";

            if (cm_strButtonFscnID.Compare(control.Id) == 0)
            {
                strTip = Resources.CMD_FAST_SCAN_SUPERTIP;
            }
            else if (cm_strButtonScnPrvID.Compare(control.Id) == 0)
            {
                strTip = Resources.CMD_SCAN_WITH_PREVIEW_SUPERTIP;
            }
            else if (cm_strProfileControlID.Compare(control.Id) == 0)
            {
                strTip = Resources.TEXT_CONTROL_PROFILE_SUPERTIP;
            }

            return strTip;
        }

        /// <summary>
        /// Every control is always enabled.
        /// </summary>
        public bool GetEnabled(IRibbonControl control)
        {
            LogAction("Addin - {0}, ControlID: {1}", nameof(GetEnabled), control.Id);

            return true;
        }

        /// <summary>
        /// The 32-pixel button bitmap is converted to an IPictureDisp for the ribbon and disposed
        /// once the conversion returns. Other IDs get null, meaning no image.
        /// </summary>
        public stdole.IPictureDisp GetImage(IRibbonControl control)
        {
            LogAction("Addin - {0}, ControlID: {1}", nameof(GetImage), control.Id);
            System.Drawing.Bitmap bmp = null;
            if (cm_strButtonFscnID.Compare(control.Id) == 0)
            {
                bmp = Resources.fastscan32;
            }
            else if (cm_strButtonScnPrvID.Compare(control.Id) == 0)
            {
                bmp = Resources.scanwithpreview32;
            }

            if (bmp != null)
            {
                using (bmp)
                {
                    return PictureConverter.ImageToPictureDisp(bmp);
                }
            }

            return null;
        }

        /// <summary>
        /// Only the profile drop-down has items; their count is the number of profiles enabled by
        /// the INI bit mask.
        /// </summary>
        public int GetItemCount(IRibbonControl control)
        {
            LogAction("Addin - {0}, ControlID: {1}", nameof(GetItemCount), control.Id);
            if (cm_strProfileControlID.Compare(control.Id) == 0)
            {
                return m_oAvailableProfileItems.Count;
            }

            return 0;
        }

        /// <summary>
        /// The index is a position in m_oAvailableProfileItems, as are the indexes of the other
        /// GetItem callbacks. Each profile has its own picture, which is converted and disposed as
        /// in GetImage.
        /// </summary>
        public stdole.IPictureDisp GetItemImage(IRibbonControl control, int index)
        {
            LogAction("Addin - {0}, ControlID: {1}, index: {2}", nameof(GetItemImage), control.Id, index);
            if (cm_strProfileControlID.Compare(control.Id) == 0)
            {
                System.Drawing.Bitmap bmp = null;
                switch (m_oAvailableProfileItems[index])
                {
                    case VrsScanProfile.vrsBlackAndWhiteOnly:
                        bmp = Resources.Profile_BW;
                        break;
                    case VrsScanProfile.vrsColorOrBlackAndWhite:
                        bmp = Resources.Profile_Mix;
                        break;
                    case VrsScanProfile.vrsColorOnly:
                        bmp = Resources.Profile_Color;
                        break;
                }

                if (bmp != null)
                {
                    using (bmp)
                    {
                        return PictureConverter.ImageToPictureDisp(bmp);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Item IDs are what Office passes back to VrsScanProfileHandler when the user picks an
        /// item, so this mapping and the one there must stay in step. Any profile other than the
        /// two named falls to the color-only ID.
        /// </summary>
        public string GetItemID(IRibbonControl control, int index)
        {
            LogAction("Addin - {0}, ControlID: {1}, {2}", nameof(GetItemID), control.Id, index);
            if (cm_strProfileControlID.Compare(control.Id) == 0)
            {
                switch (m_oAvailableProfileItems[index])
                {
                    case VrsScanProfile.vrsBlackAndWhiteOnly:
                        return cm_strProfileBlackAndWhiteOnlyID;
                    case VrsScanProfile.vrsColorOrBlackAndWhite:
                        return cm_strProfileColorOrBlackAndWhiteID;
                    default:
                        return cm_strProfileColorOnlyID;
                }
            }

            return cm_strProfileUnknownID;
        }

        /// <summary>
        /// The labels and tips below follow the same mapping, with color only as the default case.
        /// </summary>
        public string GetItemLabel(IRibbonControl control, int index)
        {
            LogAction("Addin - {0}, ControlID: {1}, {2}", nameof(GetItemLabel), control.Id, index);
            if (cm_strProfileControlID.Compare(control.Id) == 0)
            {
                switch (m_oAvailableProfileItems[index])
                {
                    case VrsScanProfile.vrsBlackAndWhiteOnly:
                        return Resources.PROFILE_LABEL_BW;
                    case VrsScanProfile.vrsColorOrBlackAndWhite:
                        return Resources.PROFILE_LABEL_CBW;
                    default:
                        return Resources.PROFILE_LABEL_CO;
                }
            }

            return string.Empty;
        }

        public string GetItemScreenTip(IRibbonControl control, int index)
        {
            LogAction("Addin - {0}, ControlID: {1}, {2}", nameof(GetItemScreenTip), control.Id, index);
            if (cm_strProfileControlID.Compare(control.Id) == 0)
            {
                switch (m_oAvailableProfileItems[index])
                {
                    case VrsScanProfile.vrsBlackAndWhiteOnly:
                        return Resources.PROFILE_LABEL_BW_SCREENTIP;
                    case VrsScanProfile.vrsColorOrBlackAndWhite:
                        return Resources.PROFILE_LABEL_CBW_SCREENTIP;
                    default:
                        return Resources.PROFILE_LABEL_CO_SCREENTIP;
                }
            }

            return string.Empty;
        }

        public string GetItemSuperTip(IRibbonControl control, int index)
        {
            LogAction("Addin - {0}, ControlID: {1}, {2}", nameof(GetItemSuperTip), control.Id, index);
            if (cm_strProfileControlID.Compare(control.Id) == 0)
            {
                switch (m_oAvailableProfileItems[index])
                {
                    case VrsScanProfile.vrsBlackAndWhiteOnly:
                        return Resources.PROFILE_LABEL_BW_SUPERTIP;
                    case VrsScanProfile.vrsColorOrBlackAndWhite:
                        return Resources.PROFILE_LABEL_CBW_SUPERTIP;
                    default:
                        return Resources.PROFILE_LABEL_CO_SUPERTIP;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Restores the saved profile whenever Office asks for the selection. A missing settings
        /// key leaves color or black and white, while an existing key without OfficeProfileID
        /// yields color only. The stored value's position in the list is returned: for the list
        /// [color only, black and white only] and a saved black and white only, the result is 1. A
        /// profile not in the list is replaced by the first item and 0 is returned; with an empty
        /// list, the loaded profile is kept.
        /// </summary>
        public int GetSelectedItemIndex(IRibbonControl control)
        {
            LogAction("Addin - {0}, ControlID: {1}", nameof(GetSelectedItemIndex), control.Id);
            if (cm_strProfileControlID.Compare(control.Id) == 0)
            {
                m_eVrsScanProfile = VrsScanProfile.vrsColorOrBlackAndWhite;

                var loreg = Registry.CurrentUser.OpenSubKey(@"Software\Galtarix\Condor\1.0\Settings\VrsProductivity.Addin");
                if (loreg != null)
                {
                    using (loreg)
                    {
                        // The DWORD is cast straight to the enum, so the stored number must be a
                        // VrsScanProfile value, as VrsScanProfileHandler writes it.
                        m_eVrsScanProfile = (VrsScanProfile)loreg.GetValue("OfficeProfileID", (int)VrsScanProfile.vrsColorOnly, RegistryValueOptions.None);
                    }
                }

                int iIndex = 0;
                foreach (VrsScanProfile profile in m_oAvailableProfileItems)
                {
                    if (profile == m_eVrsScanProfile)
                    {
                        return iIndex;
                    }

                    iIndex++;
                }

                if (m_oAvailableProfileItems.Count > 0)
                {
                    m_eVrsScanProfile = m_oAvailableProfileItems[0];
                }

                return 0;
            }

            return 0;
        }

        /// <summary>
        /// Both scan buttons route here. The preview button selects preview mode, and any other ID
        /// selects the responsive mode. The scanner host is built from the stored ribbon ID and
        /// application object, given the add-in culture and the current profile, and disposed after
        /// the scan. Any exception is shown in a localized message box, and the wait cursor is
        /// reset in finally whether or not the scan succeeds.
        /// </summary>
        public void VrsScanButtonHandler(IRibbonControl control)
        {
            LogAction("Addin - {0}, ControlID: {1}", nameof(VrsScanButtonHandler), control.Id);
            if (m_oApplicationObject == null)
                return;

            string[] oResults = null;
            WelraNiaMsOfficeHost vrsScanner = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                VrsScanMode eVrsScanMode = VrsScanMode.vrsScanResponsive;
                if (cm_strButtonScnPrvID.Compare(control.Id) == 0)
                {
                    eVrsScanMode = VrsScanMode.vrsScanWithPreview;
                }

                // A null host skips the scan without any message.
                vrsScanner = WelraNiaMsOfficeHost.CreateWelraNiaMsOfficeHost(m_strRibbonID, ref m_oApplicationObject);
                if (vrsScanner != null)
                {
                    using (vrsScanner)
                    {
                        vrsScanner.SetOfficeWorkingLanguage(m_oCultureInfo);

                        oResults = vrsScanner.VrsScan(
                            eVrsScanMode,
                            m_eVrsScanProfile);
                        // The 500 ms pause runs on the UI thread before the host is disposed.
                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception vrsException)
            {
                string strCaption = Resources.ADDIN_ERROR_CAPTION;
                string strMessage = string.Format(Resources.ADDIN_ERROR_DETAIL, Environment.NewLine, vrsException.Message);
                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Maps the chosen item ID back to a profile, falling back to black and white only for an
        /// unknown ID. The profile is saved as a DWORD under the same key GetSelectedItemIndex
        /// reads. OpenSubKey does not create the key, so when it is missing the choice is kept only
        /// in m_eVrsScanProfile.
        /// </summary>
        public void VrsScanProfileHandler(IRibbonControl control, string itemID, int itemIndex)
        {
            LogAction("Addin - {0}, ControlID: {1}, {2}, {3}", "VrsVrsScanProfileHandler", control.Id, itemID, itemIndex);
            if (cm_strProfileControlID.Compare(control.Id) == 0)
            {
                m_eVrsScanProfile = VrsScanProfile.vrsBlackAndWhiteOnly;
                if (cm_strProfileBlackAndWhiteOnlyID.Compare(itemID) == 0)
                {
                    m_eVrsScanProfile = VrsScanProfile.vrsBlackAndWhiteOnly;
                }
                else if (cm_strProfileColorOrBlackAndWhiteID.Compare(itemID) == 0)
                {
                    m_eVrsScanProfile = VrsScanProfile.vrsColorOrBlackAndWhite;
                }
                else if (cm_strProfileColorOnlyID.Compare(itemID) == 0)
                {
                    m_eVrsScanProfile = VrsScanProfile.vrsColorOnly;
                }

                var loreg = Registry.CurrentUser.OpenSubKey(@"Software\Galtarix\Condor\1.0\Settings\VrsProductivity.Addin", true);
                if (loreg != null)
                {
                    using (loreg)
                    {
                        loreg.SetValue("OfficeProfileID", (int)m_eVrsScanProfile, RegistryValueKind.DWord);
                    }
                }
            }
        }

        /// <summary>
        /// Only logs the factory's type name; no task pane is created.
        /// </summary>
        public void CTPFactoryAvailable(ICTPFactory CTPFactoryInst)
        {
            LogAction("Addin - {0}, ControlID: {1}", nameof(CTPFactoryAvailable), CTPFactoryInst.GetType().Name);
        }

        /// <summary>
        /// Reads the Profiles value from the DesktopProductivity section of the INI file under the
        /// common application data folder. When the file is missing the result is 0, so no profile
        /// is offered. When the value is missing or not a number, 0xff is used, which enables all
        /// three profiles.
        /// </summary>
        private int GetDestopProductivityProfiles()
        {
            // read enabled VRS profiles from ..\Galtarix\Vrs\galtarix200.ini\DesktopProductivity\Profiles
            int nProfiles = 0;
            int nDefault = 0xff;
            string strPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string strIniFile = Path.Combine(strPath, @"Galtarix\Vrs\galtarix200.ini");
            if (File.Exists(strIniFile))
            {
                string strReturn = this.GetSettingString(strIniFile, "DesktopProductivity", "Profiles", nDefault.ToString());
                if (!int.TryParse(strReturn, out nProfiles))
                {
                    nProfiles = nDefault;
                }
            }
            return nProfiles;
        }

        /// <summary>
        /// Returns the text of the first manifest resource whose name ends with the given name, so
        /// "CustomUI.xml" matches whatever namespace prefix the embedded name carries; returns null
        /// when none matches.
        /// </summary>
        private string GetResource(string resourceName)
        {
            string resource = null;
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            string[] resourceNames = thisAssembly.GetManifestResourceNames();
            foreach (string currentResourceName in resourceNames)
            {
                if (currentResourceName.EndsWith(resourceName))
                {
                    using (TextReader textReader = new StreamReader(thisAssembly.GetManifestResourceStream(currentResourceName)))
                    {
                        resource = textReader.ReadToEnd();
                    }
                    return resource;
                }
            }

            return null;
        }

        /// <summary>
        /// Logging happens only when the log file already exists; otherwise no file is created and
        /// nothing is formatted. Each call reopens the file in append mode and prefixes the local
        /// time.
        /// </summary>
        private void LogAction(string strFormat, params object[] objs)
        {
            string strLogFile = @"C:\Temp\DorvolinAddin.log";
            if (System.IO.File.Exists(strLogFile))
            {
                using (StreamWriter logFile = new StreamWriter(strLogFile, true))
                {
                    string logString = string.Format(strFormat, objs);
                    logFile.WriteLine($"{DateTime.Now.ToLongTimeString()}\t{logString}"); // Write the content to the log file.
                }
            }
        }

        /// <summary>
        /// The 512-character buffer bounds the value read. A zero return, as for an empty value,
        /// keeps strDefaultValue, and a missing key makes the API copy the default into the buffer
        /// itself.
        /// </summary>
        private string GetSettingString(string strFile, string strSection, string strKeyName, string strDefaultValue)
        {
            string strReturn = strDefaultValue;
            StringBuilder sb = new StringBuilder(512);
            if (GetPrivateProfileString(strSection, strKeyName, strDefaultValue, sb, Convert.ToUInt32(sb.Capacity), strFile) > 0)
            {
                strReturn = sb.ToString();
            }

            return strReturn;
        }
    }
}
