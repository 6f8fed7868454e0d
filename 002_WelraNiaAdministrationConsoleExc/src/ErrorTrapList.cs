/*
 * Keeps a dictionary of ErrorTrap objects keyed by setting ID and moves their values between it
 * and a shared TrapSet. InitErrorTrapList creates the entries. LoadTrapSettings then reads each
 * trap's fields from the TrapSet, callers edit the objects through TheErrorTrapList, and Apply
 * writes thresholds and actions back and applies the TrapSet. Load and Apply touch only traps
 * already in the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Galtarix.TrapSettings;
using WelraNia.Administration.Console.Exceptions.Properties;
using WelraNia.UI.Common.Utilities;

namespace WelraNia.Administration.Console.Exceptions
{
	public class ErrorTrapList
	{
		// member private variables
		private TrapSet m_TrapSettings;
		private Dictionary<eCondor_SettingID, ErrorTrap> m_ErrorTrapList = new Dictionary<eCondor_SettingID, ErrorTrap>();

		/// <summary>
		/// A null TrapSet is replaced by a new one, so later calls never dereference a null
		/// m_TrapSettings.
		/// </summary>
		public ErrorTrapList(TrapSet trapSettings)
		{
			m_TrapSettings = trapSettings ?? new TrapSet();
		}

		// Accessor methods for public properties
		public Dictionary<eCondor_SettingID, ErrorTrap> TheErrorTrapList
		{
			// Returns the live dictionary, not a copy, so edits made through it are exactly what
			// Apply writes.
			get
			{
				return m_ErrorTrapList;
			}
		}

		/// <summary>
		/// Adds two entries first, then one for scanner type 1 or three for type 2 (any other value
		/// adds none here), then the same fixed tail. Calling it a second time on one instance
		/// throws ArgumentException at its very first Add.
		/// </summary>
		public void InitErrorTrapList(int nScannerType)
		{
			Add(eCondor_SettingID.COR_SID_PAGE_MSG_363_ADVANCED_CLARITY_EXCEPTION);
			Add(eCondor_SettingID.COR_SID_SCAN_MSG_319_BATCH_NO_COUNT);

			switch (nScannerType)
			{
				case 1:
					Add(eCondor_SettingID.COR_SID_JOB_MSG_145_CHANGE_PASSTHROUGH_SCAN_TIMEOUT);
					break;
				case 2:
					Add(eCondor_SettingID.COR_SID_JOB_MSG_142_MARK_SLOPE_EXCEPTION);
					Add(eCondor_SettingID.COR_SID_JOB_MSG_141_MARK_SKEW_EXCEPTION);
					Add(eCondor_SettingID.COR_SID_JOB_MSG_140_SKEW_EXCEPTION);
					break;
			}

			Add(eCondor_SettingID.COR_SID_ADVANCING_GROUP_6008_MULTI_FEED_WARNING);
			Add(eCondor_SettingID.COR_SID_ADVANCING_GROUP_6012_UNRECOVERABLE_ERROR);
			Add(eCondor_SettingID.COR_SID_ADVANCING_GROUP_6000_HAND_FEED);
			Add((eCondor_SettingID)196571);
			Add((eCondor_SettingID)196248);
			Add((eCondor_SettingID)196246);
			Add((eCondor_SettingID)196486);
			Add((eCondor_SettingID)196443);
			Add((eCondor_SettingID)196301);
			Add((eCondor_SettingID)131074);
			Add((eCondor_SettingID)196569);
			Add((eCondor_SettingID)196250);
			Add((eCondor_SettingID)196244);
			Add((eCondor_SettingID)196300);
			Add((eCondor_SettingID)131094);
			Add((eCondor_SettingID)195998);
			Add((eCondor_SettingID)196311);
			Add((eCondor_SettingID)195991);
			Add((eCondor_SettingID)196007);
			Add((eCondor_SettingID)196008);
			Add((eCondor_SettingID)196290);
			Add((eCondor_SettingID)196255);
			Add((eCondor_SettingID)196253);
			Add((eCondor_SettingID)196252);
			Add(eCondor_SettingID.COR_SID_CHUTE_OPEN);
			Add((eCondor_SettingID)196249);
			Add((eCondor_SettingID)196245);
			Add((eCondor_SettingID)196247);
		}

		/// <summary>
		/// Reads every field of each listed trap, and only after the Serialize call with the
		/// all-types flag. OEMInstall affects only the chute-open trap. Any exception ends the loop
		/// and appears in a warning box instead of propagating, so traps not yet reached keep their
		/// constructor defaults.
		/// </summary>
		public void LoadTrapSettings(bool OEMInstall)
		{
			try
			{
				m_TrapSettings.Serialize((short)COR_CFGTYPE_FLAGS.COR_CFGTYPE_FLAGS_ALL);
				uint configurable;
				foreach (KeyValuePair<eCondor_SettingID, ErrorTrap> entry in m_ErrorTrapList)
				{
					ErrorTrap errorTrap = entry.Value;

					// These (uint) casts unbox the returned object, so they succeed only when
					// GetSetting returns a boxed uint; anything else throws InvalidCastException
					// into the catch below.
					configurable = (uint)m_TrapSettings.GetSetting(errorTrap.ErrorID, (ushort)eCondor_TrapGroup.ALL_TRAPS, (ushort)eCondor_TrapFields.TRAP_FIELD_CONFIGURABLE);
					errorTrap.Configurable = (int)configurable;
					// The chute-open trap ignores the stored flag: it is 0 for an OEM install
					// outside demo mode and 1 in every other case.
					if ((int)entry.Key == (int)eCondor_SettingID.COR_SID_CHUTE_OPEN)
					{
						errorTrap.Configurable =OEMInstall && !Commons.VRSEliteDemoMode ? 0 : 1;
					}

					configurable = (uint)m_TrapSettings.GetSetting(errorTrap.ErrorID, (ushort)eCondor_TrapGroup.ALL_TRAPS, (ushort)eCondor_TrapFields.TRAP_FIELD_HAS_THRESHOLD);

					// Only a stored value of exactly 1 turns the threshold on.
					errorTrap.HasThreshold = configurable == (uint)1 ? true : false;

					configurable = (uint)m_TrapSettings.GetSetting(errorTrap.ErrorID, (ushort)eCondor_TrapGroup.ALL_TRAPS, (ushort)eCondor_TrapFields.TRAP_FIELD_THRESHOLD);
					errorTrap.Threshold = (int)configurable;

					configurable = (uint)m_TrapSettings.GetSetting(errorTrap.ErrorID, (ushort)eCondor_TrapGroup.ALL_TRAPS, (ushort)eCondor_TrapFields.TRAP_FIELD_ACTION);
					errorTrap.Action = (eCondor_TrapAction)(int)configurable;
					configurable = (uint)m_TrapSettings.GetSetting(errorTrap.ErrorID, (ushort)eCondor_TrapGroup.ALL_TRAPS, (ushort)eCondor_TrapFields.TRAP_FIELD_ACTION_CAPABILITIES);
					errorTrap.ActionCapabilities = (int)configurable;
					errorTrap.ErrorName = (string)m_TrapSettings.GetSetting(errorTrap.ErrorID, (ushort)eCondor_TrapGroup.ALL_TRAPS, (ushort)eCondor_TrapFields.TRAP_FIELD_NAME);
					errorTrap.ErrorResolveMsg = (string)m_TrapSettings.GetSetting(errorTrap.ErrorID, (ushort)eCondor_TrapGroup.ALL_TRAPS, (ushort)eCondor_TrapFields.TRAP_FIELD_RESOLUTION);
					// Settles the action in two steps. VerifyAction reduces it to one bit allowed
					// by the capability mask, then the test below falls back to return-error if no
					// bit is shared, or else keeps only the shared bits. For example, a stored
					// action outside a mask that holds return-error and interactive becomes
					// return-error.
					errorTrap.Action = VerifyAction(errorTrap.Action, errorTrap.ActionCapabilities);
					if (((int)errorTrap.Action & errorTrap.ActionCapabilities) == 0) // Assume returning the error in the event of conflict.
					{
						errorTrap.Action = eCondor_TrapAction.COR_TRAP_ACTION_RETURN_ERROR;
					}
					else
					{
						errorTrap.Action = errorTrap.Action & (eCondor_TrapAction) errorTrap.ActionCapabilities;
					}
					configurable = (uint)m_TrapSettings.GetSetting(errorTrap.ErrorID, (ushort)eCondor_TrapGroup.ALL_TRAPS, (ushort)eCondor_TrapFields.TRAP_FIELD_TRAP_TAB);
					errorTrap.CorrectionTab = (eCondor_Tab)(int)configurable;
					errorTrap.Units = string.Empty;
				}
			}

			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Writes each threshold (only where HasThreshold is set) and each action, then calls the
		/// TrapSet's Apply once after all writes; no write depends on dictionary order.
		/// </summary>
		public void Apply()
		{
			foreach (ErrorTrap errorTrap in m_ErrorTrapList.Values)
			{
				object workspaceValue;
				if (errorTrap.HasThreshold)
				{
					// Values over 100 are lowered on the object itself before writing, so 150 is
					// stored and kept as 100.
					if (errorTrap.Threshold > 100)
					{
						errorTrap.Threshold = 100;

					}
					workspaceValue = errorTrap.Threshold;
					m_TrapSettings.SetSetting(errorTrap.ErrorID, ref workspaceValue, (ushort)eCondor_TrapGroup.ALL_TRAPS, (eCondor_SettingField)eCondor_TrapFields.TRAP_FIELD_THRESHOLD);
				}
				workspaceValue = errorTrap.Action;
				m_TrapSettings.SetSetting(errorTrap.ErrorID, ref workspaceValue, (ushort)eCondor_TrapGroup.ALL_TRAPS, (eCondor_SettingField)eCondor_TrapFields.TRAP_FIELD_ACTION);

				// Relate COR_SID_PAGE_MSG_358_LOW_MULTIFEED_SHEET and COR_SID_PAGE_MSG_344_LOW_MULTIFEED_REPORT
				if ((int)errorTrap.ErrorID == (int)eCondor_SettingID.COR_SID_PAGE_MSG_358_LOW_MULTIFEED_SHEET)
				{
					// Right after the sheet trap's own write, its action is written again with the
					// report trap's in-memory action. If the report trap isn't listed, the sheet
					// trap keeps its own action.
					if (m_ErrorTrapList.TryGetValue(eCondor_SettingID.COR_SID_PAGE_MSG_344_LOW_MULTIFEED_REPORT, out ErrorTrap relatedErrorTrap))
					{
						workspaceValue = relatedErrorTrap.Action;
						m_TrapSettings.SetSetting(errorTrap.ErrorID, ref workspaceValue, (ushort)eCondor_TrapGroup.ALL_TRAPS, (eCondor_SettingField)eCondor_TrapFields.TRAP_FIELD_ACTION);

					}
				}

			}
			m_TrapSettings.Apply();
		}


		private void Add(eCondor_SettingID keyErrorTrap)
		{
			// Only ErrorID is set, so the other fields hold constructor defaults until a load.
			ErrorTrap errorTrap = new ErrorTrap();
			errorTrap.ErrorID = keyErrorTrap;
			m_ErrorTrapList.Add(keyErrorTrap, errorTrap);
		}

		// We need this helper routine since there are multiple bits set in the action field.
		// That is, we can have one and only one bit set.
		private eCondor_TrapAction VerifyAction(eCondor_TrapAction testAction, int actionMask)
		{
			// Keeps the stored bits that the mask allows; if none remain, the whole mask is
			// searched. The first of ignore, return-error, interactive, intervention and
			// autoresolve found is returned, so that order sets priority. If none is found, the
			// input comes back unchanged.
			int mask = (int)testAction & actionMask;
			if (mask == 0) // Must be an error, use the bitfield, itself
			{
				mask = actionMask;
			}
			if ((mask & (int)eCondor_TrapAction.COR_TRAP_ACTION_IGNORE_ERROR) > 0)
			{
				return eCondor_TrapAction.COR_TRAP_ACTION_IGNORE_ERROR;
			}
			else if ((mask & (int)eCondor_TrapAction.COR_TRAP_ACTION_RETURN_ERROR) > 0)
			{
				return eCondor_TrapAction.COR_TRAP_ACTION_RETURN_ERROR;
			}
			else if ((mask & (int)eCondor_TrapAction.COR_TRAP_ACTION_INTERACTIVE) > 0)
			{
				return eCondor_TrapAction.COR_TRAP_ACTION_INTERACTIVE;
			}
			else if ((mask & (int)eCondor_TrapAction.COR_TRAP_ACTION_INTERVENTION) > 0)
			{
				return eCondor_TrapAction.COR_TRAP_ACTION_INTERVENTION;
			}
			else if ((mask & (int)eCondor_TrapAction.COR_TRAP_ACTION_AUTORESOLVE) > 0)
			{
				return eCondor_TrapAction.COR_TRAP_ACTION_AUTORESOLVE;
			}
			return testAction;
		}
	}
}
