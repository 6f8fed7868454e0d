/*
 * Gathers constants and helpers for the exceptions settings: error and warning counts, input-kind
 * codes, threshold/length and scan-zoom limits, device and vendor name strings, option key names,
 * and a class name, window name and message number alongside two User32 imports for finding a
 * window and posting to it. ActionToString and StringToAction convert between trap actions and
 * localized resource strings. Everything is static or const, so the class keeps no state.
 */
using System.Runtime.InteropServices;
using Galtarix.TrapSettings;
using WelraNia.Administration.Console.Exceptions.Properties;

namespace WelraNia.Administration.Console.Exceptions
{
	public static class ExceptionsUtils
	{
		/// <summary>
		/// Fixed counts exposed to callers; nothing in this class reads them.
		/// </summary>
		public const int c_ErrorCount = 6;
		public const int c_WarningCount = 3;

		/// <summary>
		/// Input kinds numbered 0 to 3 in the order default, color, grayscale, bitonal.
		/// </summary>
		public const int c_DefaultInput = 0;
		public const int c_ColorInput = 1;
		public const int c_GrayscaleInput = 2;
		public const int c_BiTonalInput = 3;

		/// <summary>
		/// Two threshold/length pairs: the standard pair is 100 and 3, the other is 50 and 2.
		/// </summary>
		public const int c_StandardThreshold = 100;
		public const int c_StandardLength = 3;
		public const int c_BOOR_COORThreshold = 50;
		public const int c_BOOR_COORLength = 2;
		/// <summary>
		/// Zoom limits as percentages, 100 and 33, next to the slider's top value of 3.
		/// </summary>
		public const int c_MinScanZoomPct = 100;
		public const int c_MaxScanZoomPct = 33;
		public const int c_MaxScanZoomSliderValue = 3; // Value matches label IDs in the exceptions dialog.

		/// <summary>
		/// Same text that ErrorTrap's constructor assigns as the name, so a trap still carrying it
		/// was never filled by a load.
		/// </summary>
		public const string c_Uninitialized = "Uninitialized";
		/// <summary>
		/// Code keys and product identifiers kept as plain strings.
		/// </summary>
		public const string c_OEMSUBCODE = "OEMSUBCODE";
		public const string c_OEMCODE = "OEMCODE";
		public const string c_SVRS = "SVRS";
		public const string c_GALTARIX200 = "GALTARIX200";
		public const string c_ACEBrightness = "N/A"; // Should not be visible. Disable in GUI, as well.
		/// <summary>
		/// Device and vendor name strings. Casing varies between entries, with some starting
		/// uppercase and most lowercase, and several models appear both with and without a suffix,
		/// so an ordinal comparison has to match each one exactly as written.
		/// </summary>
		public const string c_DefaultSource32 = "DefaultSource32";
		public const string c_FUJITSU = "FUJITSU";
		public const string c_fi4990 = "fi4990";
		public const string c_fi4860 = "fi4860";
		public const string c_fi5900 = "fi5900";
		public const string c_fi5950 = "fi5950";
		public const string c_fi5650 = "fi5650";
		public const string c_fi5750 = "fi5750";
		public const string c_fi6670 = "fi6670";
		public const string c_fi6770 = "fi6770";
		public const string c_fi6800 = "fi6800";
		public const string c_BELL_HOWELL = "BELL+HOWELL";
		public const string c_BBH3200 = "BBH3200";
		public const string c_BBH1400U = "BBH1400U";
		public const string c_CANON = "CANON";
		public const string c_DRX10C = "DRX10C";
		public const string c_Kodak_i2400 = "kodak i2400";
		public const string c_Kodak_i2420 = "kodak i2420";
		public const string c_Kodak_i2600 = "kodak i2600";
		public const string c_Kodak_i2620 = "kodak i2620";
		public const string c_Kodak_i2800 = "kodak i2800";
		public const string c_Kodak_i2820 = "kodak i2820";
		public const string c_Kodak_i2900 = "kodak i2900";
		public const string c_Kodak_i3200 = "kodak i3200";
		public const string c_Kodak_i3250 = "kodak i3250";
		public const string c_Kodak_i3300 = "kodak i3300";
		public const string c_Kodak_i3400 = "kodak i3400";
		public const string c_Kodak_i3450 = "kodak i3450";
		public const string c_Kodak_i3500 = "kodak i3500";
		public const string c_Kodak_i4200 = "kodak i4200";
		public const string c_Kodak_i4600 = "kodak i4600";
		public const string c_Kodak_i4250 = "kodak i4250";
		public const string c_Kodak_i4650 = "kodak i4650";
		public const string c_Kodak_i4850 = "kodak i4850";
		public const string c_Kodak_i600 = "kodak i600";
		public const string c_Kodak_i730 = "kodak i730";
		public const string c_Kodak_i750 = "kodak i750";
		public const string c_Kodak_i780 = "kodak i780";
		public const string c_Kodak = "Kodak";
		public const string c_Kodak_9000 = "Kodak 9000";
		public const string c_Kodak_i1190 = "kodak i1190";
		public const string c_Kodak_i1190E = "kodak i1190e";
		public const string c_Kodak_i1190WN = "kodak i1190wn";
		public const string c_Kodak_i1150WN = "kodak i1150wn";
		public const string c_Kodak_i5650S = "kodak i5650s";
		public const string c_Kodak_i5850 = "kodak i5850";
		public const string c_Kodak_i5850S = "kodak i5850s";
		public const string c_PFUPRO = "PFUPRO";
		public const string c_Kodak_Blaze1 = "Kodak i5200V";
		public const string c_Kodak_Blaze2 = "Kodak i5600V";
		public const string c_Kodak_Blaze3 = "Kodak i5250V";
		public const string c_Kodak_Blaze4 = "Kodak i5650V";
		public const string c_HewlettPackard = "HewlettPackard";
		public const string c_Kodak_i5200 = "kodak i5200";
		public const string c_Kodak_i5600 = "kodak i5600";
		public const string c_Kodak_i5250 = "kodak i5250";
		public const string c_Kodak_i5650 = "kodak i5650";
		public const string c_Kodak_i5800 = "kodak i5800";
		public const string c_Kodak_i1860 = "kodak i1860";
		public const string c_Alaris_s2050 = "alaris s2050";
		public const string c_Alaris_s2060w = "alaris s2060w";
		public const string c_Alaris_s2070 = "alaris s2070";
		public const string c_Alaris_s2080w = "alaris s2080w";
		public const string c_Alaris_s2040 = "alaris s2040";
		public const string c_Alaris_e1025 = "alaris e1025";
		public const string c_Alaris_e1035 = "alaris e1035";
		public const string c_Kodak_i1150 = "kodak i1150";
		public const string c_Kodak_i1180 = "kodak i1180";
		public const string c_Kodak_S2085f = "kodak s2085f";
		public const string c_Kodak_S3060 = "kodak s3060";
		public const string c_Kodak_S3060f = "kodak s3060f";
		public const string c_Kodak_S3100 = "kodak s3100";
		public const string c_Kodak_S3100f = "kodak s3100f";
		public const string c_Kodak_S3120 = "kodak s3120";
		public const string c_Kodak_S2040 = "kodak s2040";
		public const string c_Kodak_S2050 = "kodak s2050";
		public const string c_Kodak_S2060w = "kodak s2060w";
		public const string c_Kodak_S2070 = "kodak s2070";
		public const string c_Kodak_S2080w = "kodak s2080w";
		public const string c_Kodak_e1025 = "kodak e1025";
		public const string c_Kodak_e1035 = "kodak e1035";
		public const string c_Kodak_S3120Max = "kodak s3120 max";
		public const string c_Kodak_S3140Max = "kodak s3140 max";
		public const string c_Kodak_e1030 = "kodak e1030";
		public const string c_Kodak_e1040 = "kodak e1040";
		public const string c_RICOH = "RICOH";
		public const string c_fiSeries = "fiSeries";
		public const string c_HP = "HP";
		public const string c_EPSON = "EPSON";
		public const string c_AVISION = "AVISION";
        public const string c_PANASONIC = "PANASONIC";

        /// <summary>
        /// Key names for the clarity-radio, input-color and scan-zoom options.
        /// </summary>
        public const string c_ShowClarityRadios = "ShowClarityRadios";
		public const string c_InputColor = "InputColor";
		public const string c_ScanZoom = "ScanZoom";

		/// <summary>
		/// A class name and a window title, the two string arguments that FindWindow takes.
		/// </summary>
		public const string c_CondorClassName = "CondorTrayWindowClass";
		public const string c_CondorWindowName = "VirtualReScan Tray Window";
		public const int WM_USER = 0x0400;
		/// <summary>
		/// One past WM_USER: 0x0400 + 1 = 0x0401 (1025), inside the range Windows leaves for
		/// private window messages.
		/// </summary>
		public const int WM_USER_TRAPCHANGED = WM_USER + 1;

		/// <summary>
		/// Win32 FindWindow returns the handle of a top-level window whose class and title match,
		/// or IntPtr.Zero when none does; a null argument matches any value.
		/// </summary>
		[DllImport("User32.dll")]
		public static extern System.IntPtr FindWindow(string ClassName, string WindowName);

		/// <summary>
		/// Win32 PostMessage queues the message and returns at once without waiting for it to be
		/// handled; nonzero means it was queued, zero means failure. wParam and lParam are declared
		/// uint here.
		/// </summary>
		[DllImport("User32.dll")]
		public static extern int PostMessage(System.IntPtr wnd, uint msg, uint wParam, uint lParam);

		/// <summary>
		/// Maps each of seven actions to its localized resource text. Any other value, including a
		/// combination of action bits, yields an empty string, so callers can test for empty to
		/// spot an unlisted action.
		/// </summary>
		public static string ActionToString(eCondor_TrapAction trapAction)
		{
			switch (trapAction)
			{
				case eCondor_TrapAction.COR_TRAP_ACTION_IGNORE_ERROR:
					return Resources.Action_IgnoreError;
				case eCondor_TrapAction.COR_TRAP_ACTION_RETURN_ERROR:
					return Resources.Action_ReturnError;
				case eCondor_TrapAction.COR_TRAP_ACTION_INTERACTIVE:
					return Resources.Action_Interactive;
				case eCondor_TrapAction.COR_TRAP_ACTION_AUTORESOLVE:
					return Resources.Action_AutoResolve;
				case eCondor_TrapAction.COR_TRAP_ACTION_INTERVENTION:
					return Resources.Action_Intervention;
				case eCondor_TrapAction.COR_TRAP_ACTION_RESET_LAUNCHER:
					return Resources.Action_Reset;
				case eCondor_TrapAction.COR_TRAP_ACTION_DELETE_BLANK_PAGE:
					return Resources.Action_DeleteBlankPage;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Reverses ActionToString by comparing the string against the same resources in turn with
		/// case-sensitive ordinal Equals, and the first match wins. A string that matches none of
		/// them gives the zero action value, and a null argument throws NullReferenceException at
		/// the first Equals.
		/// </summary>
		public static eCondor_TrapAction StringToAction(string actionString)
		{
			if (actionString.Equals(Resources.Action_IgnoreError))
			{
				return eCondor_TrapAction.COR_TRAP_ACTION_IGNORE_ERROR;
			}
			if (actionString.Equals(Resources.Action_ReturnError))
			{
				return eCondor_TrapAction.COR_TRAP_ACTION_RETURN_ERROR;
			}
			if (actionString.Equals(Resources.Action_Interactive))
			{
				return eCondor_TrapAction.COR_TRAP_ACTION_INTERACTIVE;
			}
			if (actionString.Equals(Resources.Action_AutoResolve))
			{
				return eCondor_TrapAction.COR_TRAP_ACTION_AUTORESOLVE;
			}
			if (actionString.Equals(Resources.Action_Intervention))
			{
				return eCondor_TrapAction.COR_TRAP_ACTION_INTERVENTION;
			}
			if (actionString.Equals(Resources.Action_Reset))
			{
				return eCondor_TrapAction.COR_TRAP_ACTION_RESET_LAUNCHER;
			}
			if (actionString.Equals(Resources.Action_DeleteBlankPage))
			{
				return eCondor_TrapAction.COR_TRAP_ACTION_DELETE_BLANK_PAGE;
			}

			// If we got a bum action pass back the default.
			return 0;
		}
	}
}
