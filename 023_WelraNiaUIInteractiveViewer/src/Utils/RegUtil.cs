/*
 * Reads the viewer's settings as strings from one key under HKEY_LOCAL_MACHINE and writes back
 * only Theme. Each property opens the key again on every access, so nothing is cached.
 */
using Microsoft.Win32;

namespace WelraNia.UI.InteractiveViewer.Utils
{
    class RegUtil
    {
        #region Fields

        private const string m_cStrVRSKey = @"SOFTWARE\Galtarix\VirtualReScan";
        private const string m_cStrTraceEnabled = "VIVTraceEnabled";
		private const string m_cStrTracePath = "VIVTraceFilePath";
		private const string m_cStrTheme = "VIVTheme";
		private const string m_cStrUseMMF = "VIVUseMMF";

		#endregion

		#region Properties

		/// <summary>
		/// A missing key or value, or text that bool.TryParse rejects such as "1", gives false.
		/// </summary>
		public bool TraceEnabled
        {
            get
            {
                bool bTraceEnabled = false;
                if (bool.TryParse(GetFromMachineRegistry(m_cStrVRSKey, m_cStrTraceEnabled), out bTraceEnabled))
                {
                    return bTraceEnabled;
                }
                return false;
            }
		}

		/// <summary>
		/// Defaults to true when the value is missing or can't be parsed.
		/// </summary>
		public bool UseMMF
		{
			get
			{
				bool bUseMMF = true;
				if (bool.TryParse(GetFromMachineRegistry(m_cStrVRSKey, m_cStrUseMMF), out bUseMMF))
				{
					return bUseMMF;
				}
				return true;
			}
		}

        public string TraceFilePath
        {
            get { return GetFromMachineRegistry(m_cStrVRSKey, m_cStrTracePath); }
		}

		public string Theme
		{
			get { return GetFromMachineRegistry(m_cStrVRSKey, m_cStrTheme); }
			set { SaveToMachineRegistry(m_cStrVRSKey, m_cStrTheme, value); }
		}

		#endregion

		#region Methods

		private static string GetFromMachineRegistry(string keyPath, string keyName)
		{
			RegistryKey parentKey = Registry.LocalMachine;
			RegistryKey productKey = parentKey.OpenSubKey(keyPath);
			if (productKey == null)
				return null;

			using (productKey)
			{
				// Returns null when the value is absent, and a value stored as a non-string type
				// makes the cast throw.
				string value = (string)productKey.GetValue(keyName);
				return value;
			}
		}

		private static void SaveToMachineRegistry(string keyPath, string keyName, string keyValue)
		{
			RegistryKey parentKey = Registry.LocalMachine;
			// CreateSubKey opens the key or creates it; writing under HKEY_LOCAL_MACHINE generally
			// needs administrative rights, and without them the call throws.
			RegistryKey productKey = parentKey.CreateSubKey(keyPath);

			productKey.SetValue(keyName, keyValue);
			productKey.Close();
			parentKey.Close();
		}

        #endregion
    }
}
