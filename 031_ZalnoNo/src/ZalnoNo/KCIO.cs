/*
 * Holds the category and parameter names of a configuration store and wraps the ZalnoNo.dll
 * functions that read and write string, integer and string-set parameters under a category path.
 * String and string-set reads use two calls: the first passes no buffer and learns the size
 * needed, then a buffer of that size is allocated and the call is repeated. Every nonzero status
 * goes to KPMError with auto text on, so callers get a KCIOException whose Error is the native
 * status and whose message is that status's text. String sets cross the boundary as one block of
 * single-byte null-terminated strings with an extra null at the end.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using ZalnoNo.Error;
using MiveZa.Exception;
using KPMAPI;

namespace ZalnoNo
{
	public class KCIO
	{
		// SCANNERCFG - containers
		public const string CAT_SEP = @"\";
		public const string kcio_SCANCFG			= "SCANNERCFG";
		public const string kcio_SCANNERLIST		= "ScannerList";
		public const string kcio_SCANNER			= "Scanner";

		// Log scanner - containers
		public const string kcio_SCANNERS			= "SCANNERS";

		// VRS-containers
		public const string kcio_VRSINFO			= "VRSINFO";
		public const string kcio_VRSSET				= "VRSSET";
		public const string kcio_VINSET				= "VINSET";

		// VRS-KPM settings
		public const string kcio_VRSISIS_KPMSPEC	= "VRSISIS-KPMSPEC";

		// VRS-ISIS settings
		public const string kcio_VRSISIS_ISISSET	= "VRSISIS-ISISSET";

		// VRS trap settings
		public const string kcio_VRS_TRAP_ACTION	= "VRS-TRAP-ACTION";
		public const string kcio_VRS_TRAP_THRESHOLD	= "VRS-TRAP-THRESHOLD";

		// VRS-TWAIN settings
		public const string kcio_VRSTWAIN_KPMSPEC	= "VRSTWAIN-KPMSPEC";
		public const string kcio_VRSTWAIN_TWAINSET	= "VRSTWAIN-TWAINSET";

		// REGISTRY Scan settings
		public const string kcio_KFXREGISTRY		= "KFXREGISTRY";
		public const string kcio_REGISTRY		= "Registry";
		public const string kcio_DEFAULT		= "DEFAULT";
		public const string kcio_KFXREGISTRY_PATH	= "KFXREGISTRY" + "\\" + "Registry";

		public const string kcio_HKEY_LOCAL_MACHINE = "HKEY_LOCAL_MACHINE";
		public const string kcio_HKEY_CURRENT_USER = "HKEY_CURRENT_USER";
		public const string kcio_HKEY_USERS = "HKEY_USERS";
		public const string kcio_HKEY_CLASSES_ROOT = "HKEY_CLASSES_ROOT";

		// KPMTWDS
		public const string kcio_KPMTWDS			= "KPMTWDS";
		public const string kcio_KPMTWDS_PROFILES		= "Profiles";
		public const string kcio_KPMTWDS_PROFILE_SETTINGS	= "KPMTWDS_PROFILE_SETTINGS_";
		public const string kcio_PROFILE_NAME			= "PROFILE_NAME";

		// General Scan settings
		public const string kcio_VRSSETTINGS		= "VRSSETTINGS";
		public const string kcio_GALTARIX200		= "GALTARIX200";
		public const string kcio_DEFAULTS		= "Defaults";
		public const string kcio_VIRTUAL_RESCAN		= "VirtualReScan";
		public const string kcio_GALTARIX200_PATH		= "VRSSETTINGS" + "\\" + "GALTARIX200";	
	    
	    // ATTRIB_STORE related
	    public const string kcio_ATTRIBUTESTORE		= "ATTRIBUTESTORE";
	    //KCIO VIRTUAL BAG RELATED
	    public const string kcio_BAGSETTINGSPERSIST         = "BAGSETTINGSPERSIST";
	    
		public KCIO()
		{
			
		}
	}

	public class KCIOConfigParam
	{
		/// <summary>
		/// The wrappers pass these names to KPMError, where they become the Module of the thrown
		/// KCIOException.
		/// </summary>
		private const string c_strModuleIDKCIOAPI = "KCIOConfigParam";
		private const string c_strModuleIDGETCONFIGPARAMSTR = "GetConfigParamStr";
		private const string c_strModuleIDSETCONFIGPARAMSTR = "SetConfigParamStr";
		private const string c_strModuleIDGETCONFIGPARAMINT = "GetConfigParamInt";
		private const string c_strModuleIDSETCONFIGPARAMINT = "SetConfigParamInt";

		/// <summary>
		/// GetConfigParamStr calls this first with a null buffer, then sizes its StringBuilder from
		/// the pnParamSize that comes back.
		/// </summary>
		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		[DllImport(@"ZalnoNo.dll", CallingConvention=CallingConvention.StdCall)]
		static extern int KCIO_GetConfigParamStr(
            string pszCategoryPath,
            string pszParamName,
            StringBuilder pszParamValue,
            ref int pnParamSize,
              string pszParamDfltValue );

		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		[DllImport(@"ZalnoNo.dll", CallingConvention=CallingConvention.StdCall)]
		static extern int KCIO_SetConfigParamStr(
            string pszCategoryPath,
            string pszParamName,
            string pszParamValue );

		/// <summary>
		/// The default goes as a raw pointer so that it can be absent: IntPtr.Zero for no default,
		/// or the address of an int.
		/// </summary>
		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		[DllImport(@"ZalnoNo.dll", CallingConvention=CallingConvention.StdCall)]
		static extern int KCIO_GetConfigParamInt(
            string pszCategoryPath,
            string pszParamName,
            out int pnParamValue,
            System.IntPtr pnParamDfltValue);

		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		[DllImport(@"ZalnoNo.dll", CallingConvention=CallingConvention.StdCall)]
		static extern int KCIO_SetConfigParamInt(
            string pszCategoryPath,
            string pszParamName,
            int nParamValue );

		/// <summary>
		/// The value buffer is raw memory rather than a StringBuilder because it holds several
		/// null-terminated strings in a row.
		/// </summary>
		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		[DllImport(@"ZalnoNo.dll", CallingConvention=CallingConvention.StdCall)]
		static extern int KCIO_GetConfigParamSet(
            string pszCategoryPath,
            System.IntPtr pszParamValue,
            ref int pnParamSize );

		[DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
		[DllImport(@"ZalnoNo.dll", CallingConvention=CallingConvention.StdCall)]
		static extern int KCIO_SetConfigParamSet(
            string pszCategoryPath,
            System.IntPtr pszParamValue,
            ref int pnParamSize );

		public static void SetConfigParamStr(string strCategoryPath, string strParamName, string strParamValue)
		{
			int nStatus;

			nStatus = KCIO_SetConfigParamStr (strCategoryPath, strParamName, strParamValue);
			if (nStatus != 0)
			{
				KPMError kpmError = new KPMError(nStatus, c_strModuleIDSETCONFIGPARAMSTR, "", true);
				kpmError.Throw();
			}
		}

		public static void GetConfigParamStr(string strCategoryPath, string strParamName, out string strParamValue)
		{
			int nParamSize = 0;
			int nStatus;
			StringBuilder sbParamValue;

			// This first call only fills nParamSize. A failure here, such as KER_NOSUCHRSRC,
			// throws before anything is allocated.
			nStatus = KCIO_GetConfigParamStr (strCategoryPath, strParamName, null, ref nParamSize, null);
			if (nStatus != 0)
			{
				KPMError kpmError = new KPMError(nStatus, c_strModuleIDGETCONFIGPARAMSTR, "", true);
				kpmError.Throw();
			}

			// The reported size becomes the StringBuilder's capacity, so the second call has room
			// to fill it.
			sbParamValue = new StringBuilder(nParamSize);
			nStatus = KCIO_GetConfigParamStr (strCategoryPath, strParamName, sbParamValue, ref nParamSize, null);
			if (nStatus == 0)
			{
				strParamValue = sbParamValue.ToString();
			} 
			else
			{
				// The compiler cannot tell that kpmError.Throw() never returns, so strParamValue
				// must be assigned on this path as well.
				strParamValue = "";
				KPMError kpmError = new KPMError(nStatus, c_strModuleIDGETCONFIGPARAMSTR, "", true);
				kpmError.Throw();
			}
		}

		public static void SetConfigParamSet(string strCategoryPath, string[] strParamValues)
		{
			Int32 nParamSize = 0;
			System.IntPtr pszParams=System.IntPtr.Zero;
			try 
			{
				uint nOffset=0;  // byte count of the buffer

				// Each non-empty value reserves its length plus two bytes and is written one byte
				// per char, followed by a null; null or empty entries are skipped. For example,
				// {"ab", "c"} gives nParamSize 4 + 3 = 7 and bytes a, b, null, c, null at offsets
				// 0 to 4, and the final null then goes at offset 5.
				for( int i=0; i<strParamValues.Length; i++ ) 
				{
					if ((strParamValues[i]) != null && ((strParamValues[i]).Length != 0))
					{
						// add 2 chars for the values forward and trailing and extra for the terminating null char
						nParamSize += strParamValues[i].Length + 2;   

						// if we have more than 1 member in the array we need to resize the memory
						// other wise just return the memory
						if (i > 0)
							pszParams = Marshal.ReAllocCoTaskMem(pszParams, nParamSize);
						else
							pszParams = Marshal.AllocCoTaskMem(nParamSize);

						for (int j = 0; j < strParamValues[i].Length; j++) 
						{
							// Each char is cast to byte, so only its low eight bits are stored.
							Marshal.WriteByte(new IntPtr(pszParams.ToInt64() + nOffset++), (byte)strParamValues[i][j]);
						}
						// write the null to terminate the string
						Marshal.WriteByte( new IntPtr( pszParams.ToInt64() + nOffset++ ), (byte) 0);  
					}
				}

				// If there weren't any valid values just ignore it and return
				if (pszParams != System.IntPtr.Zero)
				{
					// terminate the memory with a single null
					Marshal.WriteByte(new IntPtr(pszParams.ToInt64()+ nOffset), (byte)0);

					// The size passed is the summed reservation, 7 in the example above. If every
					// value was null or empty, no memory was allocated and nothing is sent.
					Int32 nStatus = KCIO_SetConfigParamSet (strCategoryPath, pszParams, ref nParamSize);
					if (nStatus != 0)
					{
						// The memory is freed before throwing because Throw never returns, so the
						// free below would be skipped.
						Marshal.FreeCoTaskMem(pszParams);
						KPMError kpmError = new KPMError(nStatus, c_strModuleIDGETCONFIGPARAMSTR, "", true);
						kpmError.Throw();
					}
     
					Marshal.FreeCoTaskMem(pszParams);
				}
			} 
			catch (System.OutOfMemoryException) 
			{
				// Allocation failures from AllocCoTaskMem or ReAllocCoTaskMem are reported as
				// KER_NOMEMORY (-9) through the same KCIOException path.
				KPMError kpmError = new KPMError(KPM.KER_NOMEMORY, c_strModuleIDGETCONFIGPARAMSTR, "", true);
				kpmError.Throw();
			}
		}

		public static void GetConfigParamSet(string strCategoryPath, out string[] strParamValues)
		{
			// Assigned up front because the compiler cannot tell that the Throw calls below never
			// return.
			strParamValues = null;
			Int32 nParamSize = 0;
			try 
			{
				// The first call, with a null buffer, only learns the size of the block.
				Int32 nStatus = KCIO_GetConfigParamSet (strCategoryPath, System.IntPtr.Zero, ref nParamSize);
				if (nStatus != 0)
				{
					KPMError kpmError = new KPMError(nStatus, c_strModuleIDGETCONFIGPARAMSTR, "", true);
					kpmError.Throw();
				}
    
				System.IntPtr pszParams = Marshal.AllocCoTaskMem(nParamSize);
				StringBuilder sbParamValue = new StringBuilder(nParamSize);

				nStatus = KCIO_GetConfigParamSet (strCategoryPath, pszParams, ref nParamSize);
				if (nStatus == 0)
				{
					// Copies all but the last two bytes, one char per byte. For a reported size of
					// 6 holding a, b, null, c, null, null, bytes 0 to 3 are copied, and the split
					// on the null char below turns them into {"ab", "c"}.
					for (int i=0; i<(nParamSize - 2); i++)
					{
						sbParamValue.Append((char)Marshal.ReadByte(new IntPtr(pszParams.ToInt64()+i)));
					}
					Marshal.FreeCoTaskMem(pszParams);

					// put the captured values into a string array 
					strParamValues = sbParamValue.ToString().Split(new Char());

				} 
				else
				{
					Marshal.FreeCoTaskMem(pszParams);
					KPMError kpmError = new KPMError(nStatus, c_strModuleIDGETCONFIGPARAMSTR, "", true);
					kpmError.Throw();
				}
			} 
			catch (System.OutOfMemoryException) 
			{
				KPMError kpmError = new KPMError(KPM.KER_NOMEMORY, c_strModuleIDGETCONFIGPARAMSTR, "", true);
				kpmError.Throw();
			}
		}

		/// <summary>
		/// Returns null when the read fails with KER_NOSUCHRSRC (-62), and rethrows any other
		/// failure unchanged.
		/// </summary>
		public static string GetConfigParamStr( string strCategoryPath, string strParamName)
		{
			string strParamValue;

			try
			{
				GetConfigParamStr (strCategoryPath, strParamName, out strParamValue);
			}
			catch (KCIOException e)
			{
				if (e.Error == KPM.KER_NOSUCHRSRC)
					return (null);
				else
					throw;
			}

			return (strParamValue);
		}

		/// <summary>
		/// The same two-call read as the three-argument overload, except that strParamDfltValue
		/// goes to both native calls as the default.
		/// </summary>
		public static void GetConfigParamStr(string strCategoryPath, string strParamName, out string strParamValue, string strParamDfltValue)
		{
			int nParamSize = 0;
			int nStatus = KCIO_GetConfigParamStr(strCategoryPath, strParamName, null, ref nParamSize, strParamDfltValue);
			if (nStatus != 0)
			{
				KPMError kpmError = new KPMError(nStatus, c_strModuleIDGETCONFIGPARAMSTR, "", true);
				kpmError.Throw();
			}

			StringBuilder sbParamValue = new StringBuilder(nParamSize);
			nStatus = KCIO_GetConfigParamStr(strCategoryPath, strParamName, sbParamValue, ref nParamSize, strParamDfltValue);
			if (nStatus == 0)
			{
				strParamValue = sbParamValue.ToString();
			}
			else
			{
				strParamValue = "";
				KPMError kpmError = new KPMError(nStatus, c_strModuleIDGETCONFIGPARAMSTR, "", true);
				kpmError.Throw();
			}
		}

		/// <summary>
		/// Writes one integer; a nonzero status throws a KCIOException whose Error is that status.
		/// </summary>
		public static void SetConfigParamInt(string strCategoryPath, string strParamName, int nParamValue)
		{
			int nStatus;
			
			nStatus = KCIO_SetConfigParamInt(strCategoryPath, strParamName, nParamValue);
			
			if (nStatus != 0)
			{
				KPMError kpmError = new KPMError(nStatus, c_strModuleIDSETCONFIGPARAMINT, "", true);
				kpmError.Throw();
			}
		}

		/// <summary>
		/// unsafe is needed to take the address of nParamDfltValue; the pointer refers to this
		/// method's own copy of the argument.
		/// </summary>
		public unsafe static void GetConfigParamInt(string strCategoryPath, string strParamName, out Int32 pnParamValue, Int32 nParamDfltValue)
		{
			pnParamValue = 0;
			Int32 nStatus = 0;
			
			nStatus = KCIO_GetConfigParamInt(strCategoryPath, strParamName, out pnParamValue, new System.IntPtr(&nParamDfltValue));
			
			if (nStatus != 0)
			{
				KPMError kpmError = new KPMError(nStatus, c_strModuleIDGETCONFIGPARAMINT, "", true);
				kpmError.Throw();
			}
		}

		/// <summary>
		/// IntPtr.Zero as the default pointer means no default is supplied.
		/// </summary>
		public static void GetConfigParamInt(string strCategoryPath, string strParamName, out Int32 pnParamValue)
		{
			pnParamValue = 0;
			Int32 nStatus = KCIO_GetConfigParamInt(strCategoryPath, strParamName, out pnParamValue, System.IntPtr.Zero);
			if (nStatus != 0)
			{
				KPMError kpmError = new KPMError(nStatus, c_strModuleIDGETCONFIGPARAMINT, "", true);
				kpmError.Throw();
			}
		}

		/// <summary>
		/// Failures, KER_NOSUCHRSRC included, propagate as KCIOException; unlike the two-argument
		/// string read, this form does not return a fallback value.
		/// </summary>
		public static int GetConfigParamInt( string strCategoryPath, string strParamName)
		{
			int nParamValue;

			GetConfigParamInt (strCategoryPath, strParamName, out nParamValue);

			return (nParamValue);
		}
	}
}
