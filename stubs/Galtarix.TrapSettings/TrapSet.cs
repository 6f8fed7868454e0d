/*
 * Stand-in for the Galtarix.TrapSettings library: the set of VRS exception traps. Each trap has
 * the fields the console reads and sets (configurable, threshold, action, action capabilities,
 * name, resolution, correction tab). Serialize reads the stored set, SetSetting changes a field,
 * Apply stores the set, so that the scanning software and a new console see it. The set is kept
 * as "id|field=value" lines in TrapSettings.ini in the user's Galtarix folder; a trap not stored
 * yet has its defaults: configurable, every basic action allowed, returning the error; the traps
 * that name a probability, threshold or warning have a threshold of 50.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Galtarix.TrapSettings
{
    public class TrapSet
    {
        private readonly Dictionary<string, string> m_Values = new Dictionary<string, string>();

        /// <summary>The file the trap set is kept in.</summary>
        public static string FileName
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Galtarix", "TrapSettings.ini"); }
        }

        /// <summary>Reads the stored trap set (the flags choose which configuration types; all are kept together here).</summary>
        public void Serialize(short flags)
        {
            m_Values.Clear();
            if (File.Exists(FileName))
            {
                foreach (string line in File.ReadAllLines(FileName))
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0)
                    {
                        m_Values[line.Substring(0, equals)] = line.Substring(equals + 1);
                    }
                }
            }
        }

        public object GetSetting(eCondor_SettingID id, ushort group, ushort field)
        {
            string value;
            if (!m_Values.TryGetValue(Key(id, field), out value))
            {
                value = Default(id, (eCondor_TrapFields)field);
            }
            switch ((eCondor_TrapFields)field)
            {
                case eCondor_TrapFields.TRAP_FIELD_NAME:
                case eCondor_TrapFields.TRAP_FIELD_RESOLUTION:
                    return value;
                default:
                    return uint.Parse(value);
            }
        }

        public void SetSetting(eCondor_SettingID id, ref object value, ushort group, eCondor_SettingField field)
        {
            m_Values[Key(id, (ushort)field)] = value is Enum ? Convert.ToInt32(value).ToString() : Convert.ToString(value);
        }

        /// <summary>Stores the trap set.</summary>
        public void Apply()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            File.WriteAllLines(FileName, m_Values.OrderBy(v => v.Key).Select(v => v.Key + "=" + v.Value).ToArray());
        }

        private static string Key(eCondor_SettingID id, ushort field)
        {
            return (int)id + "|" + (eCondor_TrapFields)field;
        }

        private static string Default(eCondor_SettingID id, eCondor_TrapFields field)
        {
            string name = Enum.IsDefined(typeof(eCondor_SettingID), id) ? id.ToString() : "Trap " + (int)id;
            bool threshold = name.EndsWith("Prob") || name.ToUpperInvariant().Contains("THRESHOLD") || name.Contains("WARNING");
            const eCondor_TrapAction basic = eCondor_TrapAction.COR_TRAP_ACTION_IGNORE_ERROR | eCondor_TrapAction.COR_TRAP_ACTION_RETURN_ERROR
                | eCondor_TrapAction.COR_TRAP_ACTION_INTERACTIVE | eCondor_TrapAction.COR_TRAP_ACTION_AUTORESOLVE | eCondor_TrapAction.COR_TRAP_ACTION_INTERVENTION;
            switch (field)
            {
                case eCondor_TrapFields.TRAP_FIELD_CONFIGURABLE:
                    return "1";
                case eCondor_TrapFields.TRAP_FIELD_HAS_THRESHOLD:
                    return threshold ? "1" : "0";
                case eCondor_TrapFields.TRAP_FIELD_THRESHOLD:
                    return threshold ? "50" : "0";
                case eCondor_TrapFields.TRAP_FIELD_ACTION:
                    return ((int)eCondor_TrapAction.COR_TRAP_ACTION_RETURN_ERROR).ToString();
                case eCondor_TrapFields.TRAP_FIELD_ACTION_CAPABILITIES:
                    return ((int)basic).ToString();
                case eCondor_TrapFields.TRAP_FIELD_NAME:
                    return name;
                case eCondor_TrapFields.TRAP_FIELD_RESOLUTION:
                    return string.Empty;
                default:
                    return "0";
            }
        }
    }
}
