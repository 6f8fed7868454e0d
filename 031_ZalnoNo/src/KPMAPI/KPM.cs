/*
 * Declares the native entry points of Kpm310.dll and Kcl310.dll, along with the message, method,
 * setting, status and option codes they take, and wraps the common calls so that a nonzero status
 * becomes an exception. A caller gets a process handle from CreateKPM, passes it to the setting,
 * method and dialog wrappers, and releases it with DestroyKPM, which then zeroes it. The setting,
 * method and dialog wrappers send their requests through one of the KPM_CallProcessProc overloads
 * and compare the returned status with KER_OK. Most failures go through KPMError, which throws a
 * KCIOException carrying the native status, but SetSettingStringToKPM throws KCIOException itself
 * with its own error number.
 */
using System.Runtime.InteropServices;
using System.Text;
using ZalnoNo.Error;
using MiveZa.Exception;

namespace KPMAPI
{
	public class KPM
	{
		// Constants for the KPM module
		public const int MSG_DIALOG = 0x100A;
		/// <summary>
		/// MSG_GET and MSG_SET are sent with the setting number in the index argument, as
		/// GetSimpleSetting, SetSimpleSetting and SetSettingStringToKPM do, while PopMoreDialog
		/// sends MSG_DIALOG with the window handle as the param argument.
		/// </summary>
		public const int MSG_GET = 0x100B;
		public const int MSG_SET = 0x100C;
		public const int MSG_EXECUTEMETHOD = 0x1020;

		// Commonly used methods.
		public const int METHOD_EXECUTE = 1;
		/// <summary>
		/// These method numbers go in the index argument of MSG_EXECUTEMETHOD, through CallMethod
		/// or CallMethodWithStringParam.
		/// </summary>
		public const int METHOD_DESERIALIZE = 5;
		public const int METHOD_STOP = 6;
		public const int METHOD_BATCHSTART = 11;
		public const int METHOD_BATCHEND = 12;
		private const int KPM_METHOD_IOSTART = 50;
		public const int METHOD_IOUNRESERVE = 52;
		public const int METHOD_IOSETSETTINGS = 53;
		public const int METHOD_IORESERVE_ONETIME = 56;
		public const int METHOD_IOSCANNERSERIALIZE = 57;
		public const int METHOD_IOSCANNERDESERIALIZE = 58;

		// KPM device independent settings.
		public const int SET_bSCANDUPLEX = 1;
		public const int SET_dwSCANDPI = 2;
		public const int SET_dwSCANPAPERSIZE = 3;
		public const int SET_wSCANPAPERSOURCE = 4;
		public const int SET_wSCANORIENTATION = 6;
		public const int SET_uSCANPRESCAN = 10;
		public const int SET_bSCANBATCH = 12;
		public const int SET_dwSCANBITSPERSAMPLE = 13;
		public const int SET_dwSCANSAMPLESPERPIXEL = 14;
		public const int SET_bSCANSAMPLECOLOR = 15;
		public const int SET_wSCANCOMPRESSION = 16;
		public const int SET_szSRCCONFIGSTR = 23;
		public const int SET_dwfSCANDPICOLOR = 33;
		public const int SET_dwfSCANDPIBITONAL = 34;
		public const int SET_dwfSCANCOLORMODE = 35;
		public const int SET_bFORCEPREVIEW = 38;
		public const int SET_hUIBAG = 50;
		public const int SET_szALIASSOURCE = 54;
		public const int SET_dwfSCANDPIGRAY = 58;

		// KPM Common Settings.
		private const int KPM_SET_COMMONSTART = 0x8000;
		/// <summary>
		/// Common settings are offset from KPM_SET_COMMONSTART, so SET_uACTIVEDIALOG is 0x8000 +
		/// 0xA = 0x800A (32778), apart from the device independent numbers above, which are all
		/// below 0x8000.
		/// </summary>
		public const int SET_uACTIVEDIALOG = (KPM_SET_COMMONSTART + 0xA);
		public const int SET_hIMAGE = (KPM_SET_COMMONSTART + 0xB);
		public const int SET_szINIFILENAME = (KPM_SET_COMMONSTART + 0x14);
		public const int SET_hATTRIBUTESTORE = (KPM_SET_COMMONSTART + 0x38);

		// KPM Status Codes are in KPM
		public const int KER_OK = (0);
		/// <summary>
		/// SUCCESS has the same value as KER_OK, and the wrappers here compare against KER_OK.
		/// </summary>
		public const int SUCCESS = (0);
		public const int KER_FAIL = (-1);
		public const int KER_NOMEMORY = (-9);
		public const int KER_BADHANDLE = (-16);
		public const int KER_NOTCAPABLE = (-33); 
		public const int KER_NOPAPER = (-37);
		public const int KER_PAPERJAM = (-38);
		public const int KER_USER_CANCELLED = (-52);
		/// <summary>
		/// The two-argument GetConfigParamStr in KCIOConfigParam turns this status into a null
		/// result instead of an exception.
		/// </summary>
		public const int KER_NOSUCHRSRC = (-62);
		public const int KER_EOF = (-83);
		public const int KER_NOMAIL = (-115);
		public const int KER_COVEROPEN = (-122);
		public const int KER_NOTDONE = (-155);
		public const int KER_UNSUPPORTEDCOLORFMT = (-157);

		// KPM data types sizes
		public const int DWORDSIZE = (4);

		// Commonly used indexes
		public const int IDX_IMAGE_MASTER = 1;
		public const int IDX_IMAGE_MASTER_REMOVE = 2;
		public const int IDX_CAP = -1;

		// Compression options
		public const int SCN_COMP_RAW = 0x0000;
		public const int SCN_COMP_G42D = 0x0004;
		public const int SCN_COMP_JPEG = 0x1000;

		// Bits per sample options
		public const int SET_dwBITSPERSAMPLE_1 = 0x00000001;
		public const int SET_dwBITSPERSAMPLE_4 = 0x00000002;
		public const int SET_dwBITSPERSAMPLE_8 = 0x00000004;

		// Samples per pixel options
		public const int SET_dwSAMPLESPERPIXEL_1 = 0x00000001;
		/// <summary>
		/// Likewise, 3 samples per pixel is sent as 0x2, not as 3.
		/// </summary>
		public const int SET_dwSAMPLESPERPIXEL_3 = 0x00000002;

		// Color Format bit fields
		public const int SCN_DATA_BLACK_WHITE = 0x00000001;
		public const int SCN_DATA_GRAYSCALE = 0x00000002;
		public const int SCN_DATA_COLOR = 0x00000004;

		// More settings dialog
		public const int DIALOGMORESETTINGS	= 5;

		//Section and Key name of default scan settings
		public const string szDEFAULTS				= "Defaults";
		public const string szDEFAULTSTRING			= "";

		//Product-specific entries
		public const string szGALTARIX200              = "galtarix200.ini";
		public const string szKPMPATH				= "KPMPath";
		public const string szDEFAULTSOURCE			= "DefaultSource32";
		public const string szSOURCEINFO			= "Sources32_200";
		public const string szTAURUSISISPREPEND		= "SVRSISISNIP|Condor.KPM|";
		public const string szTAURUSISISAPPEND		= " CERTIFIED||";

	    // Module and index for aliased devices
		public const string IO_szDISKSOURCE_WITH_UI = "_VirtualReScan Disk Source with UI";
		public const string IO_szDISKSOURCE_WITHOUT_UI = "_VirtualReScan Disk Source without UI";
		public const string IO_VRS_szSECTION =  "VirtualRescan";
		public const string IO_VRS_szALIASSRC = "AliasSource";

		//General errors
		private const string c_strModuleIDKPMAPI = "KPMAPI";
		private const int c_nErrorIDSetString = 30;
		private const int c_nErrorIDCreateKPM = 31;

		/// <summary>
		/// The new handle comes back through hKPM, and the return value is a status in which 0
		/// means KER_OK.
		/// </summary>
		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		[DllImport(@"Kpm310.dll")]
		public static extern int KPM_ProcessCreate(string strDll, string strDllProc, ref int hKPM);

		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		[DllImport(@"Kpm310.dll")]
		public static extern int KPM_ProcessDestroy(int hKPM);

		/// <summary>
		/// Three overloads bind the same native entry point with param typed as a plain int, a
		/// string or a ref int, so one message can carry a value or text, or receive a value back.
		/// The wrappers pass DWORDSIZE as the size for ints, the string length for string settings,
		/// and 0 otherwise.
		/// </summary>
		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		[DllImport(@"Kpm310.dll")]
		public static extern int KPM_CallProcessProc(int hKPM, int msg, int index, int setting, int param, int size);

		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		[DllImport(@"Kpm310.dll")]
		public static extern int KPM_CallProcessProc(int hKPM, int msg, int index, int setting, string param, int size);

		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        [DllImport(@"Kpm310.dll")]
		public static extern int KPM_CallProcessProc(int hKPM, int msg, int index, int setting, ref int param, int size);

		//Kcl
		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		[DllImport(@"Kcl310.dll")]
		public static extern int KCLGetKERRStatusText(int nStat, StringBuilder lpReturnedString, int nBufSize, ref int nOutStatus);

		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		[DllImport(@"Kcl310.dll")]
		public static extern int KCLSetProfileString(string strSection, string strKey,string strValue, string strINIFilename);

		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		[DllImport(@"Kcl310.dll")]
		public static extern int KCLGetProfileString(string strSection, string strKey,string strDefault, StringBuilder lpszBuffer, int nSize, string strINIFilename);

		/// <summary>
		/// This differs from KCLGetProfileString only by the trailing reserved argument.
		/// </summary>
		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		[DllImport(@"Kcl310.dll")]
		public static extern int KCLGetProfileStringEx(string strSection, string strKey,string strDefault, StringBuilder lpszBuffer, int nSize, string strINIFilename, int nReserved);

		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		[DllImport(@"Kcl310.dll")]
		public static extern int KCLGetProfileInt(string strSection,string strKey,int nDefault, ref int pnValue, string strINIFilename);

		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		[DllImport(@"Kcl310.dll")]
		public static extern int KCLSetProfileInt(string strSection,string strKey,int nValue,string strINIFilename);

		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		[DllImport(@"Kcl310.dll")]
		public static extern int KCLResolveINIFile(string lpszIniFile, StringBuilder lpszResolvedINIFile, int nSize, int nReserved);

		/// <summary>
		/// strValue must not be null, because its Length is read to give the size. Unlike the other
		/// wrappers, this one throws KCIOException directly, so the exception's Error is 30
		/// (c_nErrorIDSetString) rather than the native status, and its message is strError exactly
		/// as given.
		/// </summary>
		public static void SetSettingStringToKPM(int hKPM, int nSettingID, string strValue, string strError)
		{
			int nIsisStatus = KPM_CallProcessProc(hKPM, KPM.MSG_SET, nSettingID, 0, strValue, strValue.Length);
			if (nIsisStatus != KPM.KER_OK)
			{
				throw new KCIOException(c_strModuleIDKPMAPI, c_nErrorIDSetString, strError);
			}
		}

		/// <summary>
		/// The procedure name is passed as null. On a nonzero status KPMError throws a
		/// KCIOException carrying that status, and because auto text is on, its message comes from
		/// the status text lookup rather than from strError.
		/// </summary>
		public static void CreateKPM(string strKPMFullName, ref int hKPM, string strError)
		{
			int nKerStatus;

			nKerStatus = KPM_ProcessCreate(strKPMFullName, null, ref hKPM);
			if (nKerStatus != KPM.KER_OK)
			{
				KPMError kpmError = new KPMError(nKerStatus, c_strModuleIDKPMAPI, strError);
				kpmError.Throw();
			}
		}

		/// <summary>
		/// The empty catch swallows both the KCIOException raised for a failing status and any
		/// exception from the native call. The caller therefore never sees an error, and hKPM is
		/// set to 0 in every case.
		/// </summary>
		public static void DestroyKPM(ref int hKPM, string strError)
		{
			int nKerStatus;
			try 
			{
				nKerStatus = KPM_ProcessDestroy(hKPM);
				if(nKerStatus != KPM.KER_OK)
				{
					KPMError kpmError = new KPMError(nKerStatus, c_strModuleIDKPMAPI, strError);
					kpmError.Throw();
				}
			}
			catch {}
			hKPM = 0;
		}

		/// <summary>
		/// Runs a method that takes no parameter: the method number goes in the index argument and
		/// setting, param and size are all 0. For example, METHOD_STOP sends MSG_EXECUTEMETHOD with
		/// index 6.
		/// </summary>
		public static void CallMethod(int hKPM, int nMethod, string strError)
		{
			int nKerStatus = KPM_CallProcessProc(hKPM, KPM.MSG_EXECUTEMETHOD, nMethod, 0, 0, 0);
			if (nKerStatus != KPM.KER_OK)
			{
				KPMError kpmError = new KPMError(nKerStatus, c_strModuleIDKPMAPI, strError);
				kpmError.Throw();
			}
		}

		/// <summary>
		/// Same as CallMethod, but the string overload carries strParam; size stays 0.
		/// </summary>
		public static void CallMethodWithStringParam(int hKPM, int nMethod, string strParam, string strError)
		{
			int nKerStatus = KPM_CallProcessProc(hKPM, KPM.MSG_EXECUTEMETHOD, nMethod, 0, strParam, 0);
			if (nKerStatus != KPM.KER_OK)
			{
				KPMError kpmError = new KPMError(nKerStatus, c_strModuleIDKPMAPI, strError);
				kpmError.Throw();
			}
		}

		/// <summary>
		/// Sends a four-byte (DWORDSIZE) integer value; strSettingName is used only to build the
		/// description handed to KPMError.
		/// </summary>
		public static void SetSimpleSetting(int hKPM, int nSetting, int nValue, string strSettingName)
		{
			int nKerStatus = KPM_CallProcessProc(hKPM, KPM.MSG_SET, nSetting, 0, nValue, KPM.DWORDSIZE);
			if (nKerStatus != KPM.KER_OK)
			{
				KPMError kpmError = new KPMError(nKerStatus, c_strModuleIDKPMAPI, "SetSimpleSetting: Error occurred setting " + strSettingName);
				kpmError.Throw();
			}
		}

		/// <summary>
		/// nValue goes by reference with size DWORDSIZE, so the native side can write the setting's
		/// value back into the caller's variable.
		/// </summary>
		public static void GetSimpleSetting(int hKPM, int nSetting, ref int nValue, string strSettingName)
		{
			int nKerStatus = KPM_CallProcessProc(hKPM, KPM.MSG_GET, nSetting, 0, ref nValue, KPM.DWORDSIZE);
			if (nKerStatus != KPM.KER_OK)
			{
				KPMError kpmError = new KPMError(nKerStatus, c_strModuleIDKPMAPI, "GetSimpleSetting: Error occurred getting " + strSettingName);
				kpmError.Throw();
			}
		}

		/// <summary>
		/// The dialog is shown only if SelectMoreDialog managed to make DIALOGMORESETTINGS the
		/// active dialog; if that selection fails, the method returns without showing anything or
		/// throwing. hwnd travels as the int param with size 0.
		/// </summary>
		public static void PopMoreDialog(int hKPM, int hwnd)
		{
			if (SelectMoreDialog(hKPM))
			{
				int nKerStatus = KPM_CallProcessProc(hKPM, KPM.MSG_DIALOG, 0, 0, hwnd, 0);
				if (nKerStatus != KPM.KER_OK)
				{
					KPMError kpmError = new KPMError(nKerStatus, c_strModuleIDKPMAPI, "PopMoreDialog: Error occurred displaying dialog");
					kpmError.Throw();
				}
			}
		}

		/// <summary>
		/// Returns false instead of throwing when setting SET_uACTIVEDIALOG fails. The catch takes
		/// any exception, not only the KCIOException from SetSimpleSetting.
		/// </summary>
		public static bool SelectMoreDialog(int hKPM)
		{
			bool bIsDlgSelected = true;
			try 
			{
				SetSimpleSetting(hKPM, KPM.SET_uACTIVEDIALOG, KPM.DIALOGMORESETTINGS, "DIALOGMORESETTINGS");
			} 
			catch 
			{
				bIsDlgSelected = false;
			}
    		
			return bIsDlgSelected;
		}

		/// <summary>
		/// Passes the caller's StringBuilder and nSize straight through, with the reserved argument
		/// as 0; on failure the description given to KPMError is just the method name.
		/// </summary>
		public static void ResolveINIFile(string lpszIniFile, StringBuilder lpszResolvedINIFile, int nSize)
		{
			int nKerStatus;
			nKerStatus = KCLResolveINIFile(lpszIniFile, lpszResolvedINIFile, nSize, 0);
			if (nKerStatus != KPM.KER_OK)
			{
				KPMError kpmError = new KPMError(nKerStatus, c_strModuleIDKPMAPI, "ResolveINIFile");
				kpmError.Throw();
			}
		}
	}
}
