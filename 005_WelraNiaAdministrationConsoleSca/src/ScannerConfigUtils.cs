/*
 * Collects, in one static class with no state, the shared constants for scanner configuration and
 * the P/Invoke declarations for the native ScannerConfig.dll and KCL310.dll. The constants give
 * source-type codes with matching display strings, driver-type codes, index values, tag keys, file
 * names and manufacturer strings. Each extern method forwards directly to the native export of the
 * same name: Cdecl for ScannerConfig.dll and Winapi for KCL310.dll. Text goes in as string
 * parameters and comes back through StringBuilder or byte buffers that the caller sizes.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WelraNia.Administration.Console.ScannerConfiguration
{
    public static class ScannerConfigUtils
    {
        /// <summary>
        /// Size limits kept as plain ints; c_scannernamesMax equals short.MaxValue (32767), far
        /// above the others.
        /// </summary>
        public const int c_nameMax = 100;
        public const int c_sourcesMax = 100;
        public const int c_sourceNameMax = 2000;
        public const int c_sourceTypeMax = 2000;
        public const int c_scannernamesMax = 32767;

        #region Return codes and defines
        /// <summary>
        /// -1 lies outside the non-negative index range, so it can mark "no scanner" without
        /// matching a real entry.
        /// </summary>
        public const int c_NoScanner = -1;

        public const int c_nonDefaultInx = 0;
        public const int c_defaultInx = 1;

        /// <summary>
        /// Source-type codes. The tens digit groups the family (1x, 2x, 3x, 7x) and the units digit
        /// gives the variant. For example, 21 is the TWAIN code with VRS and AIPE and 24 is plain
        /// TWAIN. Each code has a display string with the matching name below.
        /// </summary>
        public const int c_source_isis_vrs_aipe = 11;
        public const int c_source_isis_vrs = 12;
        public const int c_source_isis_aipe = 13;
        public const int c_source_isis = 14;

        public const int c_source_twain_vrs_aipe = 21;
        public const int c_source_twain_vrs = 22;
        public const int c_source_twain_aipe = 23;
        public const int c_source_twain = 24;

        public const int c_source_kfxscsi_aipe = 31;
        public const int c_source_kfxscsi = 32;

        public const int c_source_file_import_aipe = 71;
        public const int c_source_file_import = 72;

        /// <summary>
        /// Each begins with " : ", so when joined after a name it reads, for example, "name :
        /// TWAIN".
        /// </summary>
        public const string c_strISIS = " : ISIS";
        public const string c_strTWAIN = " : TWAIN";
        public const string c_strKFXSCSI = " : HVRS KFXSCSI";
        public const string c_strFileImport = " : File Import";

        /// <summary>
        /// Display text for the source-type codes above, one string per code; the pairing is by
        /// constant name only, so a new code needs its own string added here as well.
        /// </summary>
        public const string c_str_source_isis_vrs_aipe = "Software VRS -- ISIS scanning with Image Processing (AIPE)";
        public const string c_str_source_isis_vrs = "Software VRS -- ISIS scanning";
        public const string c_str_source_isis_aipe = "ISIS scanning with Image Processing (AIPE)";
        public const string c_str_source_isis = "ISIS scanning";

        public const string c_str_source_twain_vrs_aipe = "Software VRS -- TWAIN scanning with Image Processing (AIPE)";
        public const string c_str_source_twain_vrs = "Software VRS -- TWAIN scanning";
        public const string c_str_source_twain_aipe = "TWAIN scanning with Image Processing (AIPE)";
        public const string c_str_source_twain = "TWAIN scanning";

        public const string c_str_source_kfxscsi_aipe = "Hardware VRS -- SCSI scanning with Image processing (AIPE)";
        public const string c_str_source_kfxscsi = "Hardware  VRS -- SCSI scanning";

        public const string c_str_source_file_import_aipe = "Galtarix Software -- Import from disk with image processing";
        public const string c_str_source_file_import = "Galtarix Software -- Import from disk without image processing";

        /// <summary>
        /// The c_vrs_ codes 1-7 hold the same numbers as the c_VRS_DRIVER_TYPE_ codes 1-7 below, so
        /// a value from either set compares equal to its partner. The names differ at 5 (i600
        /// against TWAIN_HARDWARE).
        /// </summary>
        public const int c_vrs_isis = 1;
        public const int c_vrs_twain = 2;
        public const int c_vrs_kfxscsi = 3;
        public const int c_vrs_isisNoAipe = 4;
        public const int c_vrs_i600 = 5;
        public const int c_vrs_i600Toggle = 6;
        public const int c_vrs_fileImport = 7;

        /// <summary>
        /// Twelve distinct indices, 0 through 11, that are not grouped by kind: the two file-import
        /// values are 2 and 11, while the certified ones sit at 4-7. A new entry should take 12 so
        /// that no two share a value.
        /// </summary>
        public const int c_FolderImageInx = 0;
        public const int c_FolderSelectedImageInx = 1;
        public const int c_FileImportInx = 2;
        public const int c_NotVRSCertifiedNoDriverInx = 3;
        public const int c_VRSCertifiedInx = 4;
        public const int c_VRSCertifiedDefaultInx = 5;
        public const int c_VRSCertifiedNoDriverInx = 6;
        public const int c_VRSCertifiedNoDriverDefaultInx = 7;
        public const int c_NotVRSCertifiedInx = 8;
        public const int c_NotVRSCertifiedDefaultInx = 9;
        public const int c_NotVRSCertifiedDefaultNoDriverInx = 10;
        public const int c_FileImportDefaultInx = 11;

        #region VRS Driver Types
        
        /// <summary>
        /// -1 marks an unknown type; the known types run from 1 to 7 and none uses 0.
        /// </summary>
        public const int c_VRS_DRIVER_TYPE_UNKNOWN = -1;
        public const int c_VRS_DRIVER_TYPE_ISIS = 1;
        public const int c_VRS_DRIVER_TYPE_TWAIN = 2;
        public const int c_VRS_DRIVER_TYPE_KPM = 3;
        public const int c_VRS_DRIVER_TYPE_ISIS_NO_AIPE = 4;
        public const int c_VRS_DRIVER_TYPE_TWAIN_HARDWARE = 5;
        public const int c_VRS_DRIVER_TYPE_TOGGLE_PATCH_I600 = 6;
        public const int c_VRS_DRIVER_TYPE_FILE_IMPORT = 7;
        #endregion VRS Driver Types

        public const int c_GaltarixClassic = 0;
        public const int c_TIFF6 = 1;
        public const int c_TechNote2 = 2;

        #endregion Return codes and defines

        /// <summary>
        /// A "$" delimiter kept with the tag keys; any text split on cDELIM reads a value that
        /// contains "$" as two fields.
        /// </summary>
        public const char cDELIM = '$';
        public const string CSTRTagDriverName = "Name";
        public const string CSTRTagDriverType = "Type";
        public const string CSTRMfg = "Mfg";

        public const string CSTRTagDriverPrettyName = "PrettyName";
        public const string CSTRTagVRSCert = "VRSCert";
        public const string CSTRTagInstalled = "Installed";

        public const string c_strYes = "Yes";
        public const string c_strNo = "No";
        public const string c_VRS_QC_Later = "VRS QC Later";
        /// <summary>
        /// File and section names held as bare strings; no directory is attached here, so any path
        /// has to come from the caller.
        /// </summary>
        public const string c_strScannerINIFileName = "scannerlist.ini";
        public const string c_strScannerINISection = "Scanners";
        public const string c_columnID_name = "name";

        /// <summary>
        /// Name, driver and manufacturer strings for the file-import entry, which by name pairs
        /// with source codes 71 and 72 and driver type 7.
        /// </summary>
        public const string c_FileImportName = "File Import";
        public const string c_FileImportDriver = "disk.kpm";
        public const string c_FileImportManufacturer = "Galtarix";

        public const string c_ConfigureSources = "ConfigureSources";
        public const string c_SourceProperties = "SourceProperties";

        /// <summary>
        /// Manufacturer strings. Public consts are compiled into the assemblies that use them, so
        /// changing a value needs those callers rebuilt.
        /// </summary>
        public const string c_Avision = "Avision";
        public const string c_BBH = "Bowe Bell+Howell";
        public const string c_Canon = "Canon";
        public const string c_Epson = "Epson";
        public const string c_Fujitsu = "Fujitsu";
        public const string c_HP = "HP";
        public const string c_InoTec = "InoTec";
        public const string c_Kodak = "Kodak";
        public const string c_Panasonic = "Panasonic";
        public const string c_Plustek = "Plustek";
        public const string c_Ricoh = "Ricoh";
        public const string c_Visioneer = "Visioneer";
        public const string c_Xerox = "Xerox";

        /// <summary>
        /// Separate tag strings; c_PFU is a prefix of both c_PFUPRO and c_PFUCGA, so a StartsWith
        /// or Contains test for it also matches those two.
        /// </summary>
        public const string c_PFUPRO = "PFUPRO";
        public const string c_PFUCGA = "PFUCGA";
        public const string c_PFU = "PFU";
        
        /// <summary>
        /// Holds the same text as an earlier manufacturer constant, so the two compare equal and
        /// cannot be told apart by value.
        /// </summary>
        public const string c_KodakBlaze = "Kodak";

        public const string c_HPPRO = "HPPRO";

        /// <summary>
        /// static readonly fixes only the array reference. The five entries are full model strings,
        /// so an exact-match lookup needs the whole model text.
        /// </summary>
        public static readonly string[] scannersPFU_HVRS = new string[] 
        { "Fujitsu fi-6670A", 
          "Fujitsu fi-6770A", 
          "Fujitsu fi-5900C", 
          "Fujitsu fi-5950", 
          "Fujitsu fi-6800"};

        #region DLL Entry Points
        /// <summary>
        /// For every ScannerConfig.dll import, string arguments marshal as ANSI by default. Each
        /// StringBuilder must be created with a capacity of at least the int passed with it,
        /// because that int tells the native side how much it may write.
        /// </summary>
        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ScannerConfig_GetDefaultScanner(StringBuilder defaultScannerName, int sz);

        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ScannerConfig_GetScannerDefaultSource(string scannerName, StringBuilder sourceName, int sz);
        
        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ScannerConfig_SetScannerDefaultSource(string scannerName, string defaultSourceName);
        
        /// <summary>
        /// Open and Close take no arguments; nothing in this class pairs them, so callers must keep
        /// the calls matched.
        /// </summary>
        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int ScannerConfig_Open();

        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int ScannerConfig_Close();

        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int ScannerConfig_UpdateScannerList();

        /// <summary>
        /// Fills three text buffers, each followed by its length, and three out flags. Boolean
        /// marshals as a 4-byte Win32 BOOL, and the out ints carry data only after the call
        /// returns.
        /// </summary>
        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int ScannerConfig_GetDriverInfo(Boolean bFirst,
                                        StringBuilder lpName,
                                        int cbNameBuf,
                                        StringBuilder lpMfr,
                                        int cbMfrBuf,
                                        StringBuilder lpScannerName,
                                        int cbScannerNameBuf,
                                        out int nDriverInstalled,
                                        out int nIsCertified,
                                        out int nVRSSupportType);

        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int ScannerConfig_CertifiedListExists();

        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int ScannerConfig_DeviceHasSources(String deviceName);

        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int ScannerConfig_ResetDefaultScanner();

        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ScannerConfig_RestoreDefaults(String scannerName, string driverName);

        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ScannerConfig_ComponentInstallExists(String scannerName, StringBuilder compInstallName, int compInstallNameLen);

        /// <summary>
        /// ConfigScanner and ConfigScanner_ForAscent share one signature; icDefault and
        /// warnDriverNotInstalled are ints, while bSilent is a bool marshalled as a 4-byte BOOL.
        /// </summary>
        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ScannerConfig_ConfigScanner(String scannerName,
                                                            String driverName,
                                                            int icDefault,
                                                            int warnDriverNotInstalled,
                                                            bool bSilent);

        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ScannerConfig_ConfigScanner_ForAscent(String scannerName,
                                                            String driverName,
                                                            int icDefault,
                                                            int warnDriverNotInstalled,
                                                            bool bSilent);

        /// <summary>
        /// Fills a source-name buffer and a source-type buffer, each with its own size argument, so
        /// each StringBuilder needs a capacity matching its own size.
        /// </summary>
        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ScannerConfig_GetScannerSources(String scannerName, 
                                                                StringBuilder sourceNameList,
                                                                int sz, 
                                                                StringBuilder sourceTypeList,
                                                                int sz2);

        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int ScannerConfig_CreateStandardSources(String scannerName, String driverName);

        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int ScannerConfig_DeleteSource(String scannerName, String sourceName);

        /// <summary>
        /// Returns five out ints together. SetSourceProperties below takes the same values, apart
        /// from sourceType, as plain ints.
        /// </summary>
        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int ScannerConfig_GetSourceProperties(String scannerName,
                                                                    String sourceName,
                                                                    out int sourceType,
                                                                    out int enableWidthAlignment,
                                                                    out int alignmentOption,
                                                                    out int jpegCompression,
                                                                    out int nTIFF_JPEG_Style);

        /// <summary>
        /// Keyed by driverName rather than by scanner and source, unlike the other property calls;
        /// SetSourceProperty_TwainSourceEnable is the matching setter.
        /// </summary>
        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int ScannerConfig_GetSourceProperty_TwainSourceEnable(String driverName, out int twainUIenabled);
                                                                    
        /// <summary>
        /// Takes only a source name and writes the owning device name into deviceName, up to
        /// deviceNameLen characters.
        /// </summary>
        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int ScannerConfig_SourceExists(String sourceName, StringBuilder deviceName, int deviceNameLen);

        /// <summary>
        /// Returns its list as raw bytes rather than through a StringBuilder, so the caller decodes
        /// szList itself. listLen is passed by ref, so the native side can both read it and write a
        /// new value back.
        /// </summary>
        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int ScannerConfig_GetVRSScannerList(string szSettingsPath,
                                                bool bCertified,
                                                string szOEM,
                                                Byte[] szList, 
                                                ref int listLen);

        /// <summary>
        /// certified is an int here, not a bool like bSilent in ConfigScanner.
        /// </summary>
        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int ScannerConfig_CreateSource(String scannerName,
                                                            String sourceName,
                                                            String driverName,
                                                            int sourceType,
                                                            int certified);
            
        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int ScannerConfig_SetSourceProperties(String scannerName,
                                                                    String sourceName,
                                                                    int enableWidthAlignment,
                                                                    int alignmentOption,
                                                                    int jpegCompression,
                                                                    int nTIFF_JPEG_Style);

        [DllImport("ScannerConfig.dll", CallingConvention = CallingConvention.Cdecl)]
        public extern static int ScannerConfig_SetSourceProperty_TwainSourceEnable(String driverName, int twainUIenabled);

        /// <summary>
        /// Winapi means stdcall on Windows, unlike the Cdecl ScannerConfig.dll imports; declaring
        /// the wrong convention would leave the stack unbalanced after the call.
        /// </summary>
        [DllImport("KCL310.dll", CallingConvention = CallingConvention.Winapi)]
        public extern static int KCLSetProfileString(
          string iniSection, // section name  
          string inx, // key name  
          string scannerInfo,  // string to be written  
          string iniFile);   // file name 

        /// <summary>
        /// Writes at most bufSz characters into scannerInfo, so its capacity must be at least
        /// bufSz; lpReserved is an out parameter and still needs a variable to receive it.
        /// </summary>
        [DllImport("KCL310.dll", CallingConvention = CallingConvention.Winapi)]
        public extern static int KCLGetProfileStringEx(
          string iniSection, // address of section name  
          string inx, // address of key name  
          string defaultVal, // address of default string  
          StringBuilder scannerInfo, // address of destination buffer  
          int bufSz, // size of destination buffer
          string iniFile,
          out int lpReserved);

        #endregion DLL Entry Points
        /// <summary>
        /// The values are 0, 1 and 2: Init is set to 0 explicitly and each later member follows by
        /// one, so inserting a member shifts every value after it.
        /// </summary>
        public enum DisplayReason 
        { 
            Init = 0,
            FilterChange,
            MfgChange
        }
    }
}
