/*
 * Holds one error trap's settings as plain get/set pairs with no validation: its setting ID, name
 * and resolution text, action and allowed-action bitmask, threshold and whether it applies,
 * configurable flag, correction tab and units. ErrorTrapList.LoadTrapSettings fills these values
 * and its Apply reads them back, so nothing here checks ranges or combinations.
 */
using System;
using System.Windows.Forms;
using Galtarix.TrapSettings;
using WelraNia.Administration.Console.Exceptions.Properties;
using WelraNia.UI.Common.Utilities;

namespace WelraNia.Administration.Console.Exceptions
{
	public class ErrorTrap
	{
		// member private variables
		private string m_ErrorName;
		private string m_ErrorResolveMsg;
		private string m_Units;

		private int m_Threshold;
		private int m_ActionCapabilities;
		private int m_Configurable;
		private eCondor_TrapAction m_Action;
		private eCondor_SettingID m_ErrorID;
		private eCondor_Tab m_CorrectionTab;
		private bool m_HasThreshold;

		/// <summary>
		/// These defaults stand until a load overwrites them: name "Uninitialized" (the same text
		/// as ExceptionsUtils.c_Uninitialized), threshold 25, the ignore-error action and
		/// Configurable 0. Other fields keep their type defaults, so ErrorResolveMsg and Units
		/// start as null.
		/// </summary>
		public ErrorTrap()
		{
			m_ErrorName = "Uninitialized";
			m_Threshold = 25;
			m_Action = eCondor_TrapAction.COR_TRAP_ACTION_IGNORE_ERROR;
			m_Configurable = (int) 0;
		}


		// Accessor methods for public properties



		public int Threshold
		{
			set
			{
				m_Threshold = value;
			}
			get
			{
				return m_Threshold;
			}
		}

		public int ActionCapabilities
		{
			set
			{
				m_ActionCapabilities = value;
			}
			get
			{
				return m_ActionCapabilities;
			}
		}

		public int Configurable
		{
			set
			{
				m_Configurable = value;
			}
			get
			{
				return m_Configurable;
			}
		}

		public eCondor_TrapAction Action
		{
			set
			{
				m_Action = value;
			}
			get
			{
				return m_Action;
			}
		}

		public eCondor_SettingID ErrorID
		{
			set
			{
				m_ErrorID = value;
			}
			get
			{
				return m_ErrorID;
			}
		}

		public eCondor_Tab CorrectionTab
		{
			set
			{
				m_CorrectionTab = value;
			}
			get
			{
				return m_CorrectionTab;
			}
		}
		public string ErrorName
		{
			set
			{
				m_ErrorName = value;
			}
			get
			{
				return m_ErrorName;
			}
		}
		public string ErrorResolveMsg
		{
			set
			{
				m_ErrorResolveMsg = value;
			}
			get
			{
				return m_ErrorResolveMsg;
			}
		}
		public string Units
		{
			set
			{
				m_Units = value;
			}
			get
			{
				return m_Units;
			}
		}

		public bool HasThreshold
		{
			get
			{
				return m_HasThreshold;
			}
			set
			{
				m_HasThreshold = value;
			}
		}
	}
}
