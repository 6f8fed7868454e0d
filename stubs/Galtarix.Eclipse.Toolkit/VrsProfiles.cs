/*
 * Stand-in for the imaging toolkit's VRS profile list: named sets of VRS setting values (each
 * setting's value by the setting's name), with the one in use, kept in one text file in the common
 * application data folder (Galtarix/Vrs/VrsProfiles.txt). Without the file there is one profile,
 * "Default", holding the settings' default values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace Galtarix.Eclipse.Toolkit
{
    public class VrsProfileList : ISerialize
    {
        private List<Profile> m_Profiles = new List<Profile>();

        internal static string FilePath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Galtarix", "Vrs", "VrsProfiles.txt"); }
        }

        internal int Count
        {
            get { return m_Profiles.Count; }
        }

        internal IList<string> Names
        {
            get { return m_Profiles.Select(p => p.Name).ToList(); }
        }

        /// <summary>The index of the profile in use, or -1.</summary>
        internal int Active { get; set; }

        /// <summary>The index of the profile of that name (names are compared ignoring case), or -1.</summary>
        public int FindProfile(string name)
        {
            return m_Profiles.FindIndex(p => string.Equals(p.Name, (name ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The profiles of the file; without it, the profile "Default" holding the settings' values.</summary>
        internal static VrsProfileList Load(IEnumerable<Setting> defaults)
        {
            VrsProfileList list = File.Exists(FilePath) ? TextDeserializer.ReadFile<VrsProfileList>(FilePath, "VrsProfiles") : null;
            if (list == null || list.Count == 0)
            {
                list = new VrsProfileList();
                list.Store("Default", defaults);
            }
            list.Active = Math.Max(0, Math.Min(list.Active, list.Count - 1));
            return list;
        }

        internal void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            TextSerializer.WriteFile(FilePath, "VrsProfiles", this);
        }

        /// <summary>Sets each setting the profile holds a value for to that value.</summary>
        internal void Load(int index, IEnumerable<Setting> settings)
        {
            foreach (Setting setting in settings)
            {
                string value;
                if (m_Profiles[index].Values.TryGetValue(setting.Name, out value))
                {
                    setting.ValueObject = Setting.Coerce(value, setting.ValueType);
                }
            }
        }

        /// <summary>Keeps the settings' values under the name, in the profile of that name or a new one; its index.</summary>
        internal int Store(string name, IEnumerable<Setting> settings)
        {
            int index = FindProfile(name);
            if (index < 0)
            {
                m_Profiles.Add(new Profile { Name = name });
                index = m_Profiles.Count - 1;
            }
            m_Profiles[index].Values = settings.ToDictionary(s => s.Name, s => Text(s.ValueObject));
            return index;
        }

        /// <summary>Whether every setting has the value the profile holds for it (a value it holds none for counts as matching).</summary>
        internal bool Matches(int index, IEnumerable<Setting> settings)
        {
            if (index < 0 || index >= Count)
            {
                return false;
            }
            string value;
            return settings.All(s => !m_Profiles[index].Values.TryGetValue(s.Name, out value) || value == Text(s.ValueObject));
        }

        private static string Text(object value)
        {
            return value == null ? null : TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
        }

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("Active", Active);
            serializer.WriteList("Profiles", m_Profiles);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            Active = deserializer.Read<int>("Active");
            m_Profiles = deserializer.ReadList<Profile>("Profiles") ?? new List<Profile>();
        }

        /// <summary>One profile: its name and its settings' values as text, by setting name.</summary>
        private class Profile : ISerialize
        {
            public string Name { get; set; }

            public Dictionary<string, string> Values { get; set; } = new Dictionary<string, string>();

            public int ClassVersion
            {
                get { return 1; }
            }

            public void Serialize(Serializer serializer)
            {
                serializer.Write("Name", Name);
                serializer.WriteList("Values", Values.Select(v => v.Key + "=" + v.Value));
            }

            public void Deserialize(Deserializer deserializer, int classVersion)
            {
                Name = deserializer.Read<string>("Name");
                Values = (deserializer.ReadList<string>("Values") ?? new List<string>())
                    .Select(v => v.Split(new[] { '=' }, 2)).Where(v => v.Length == 2).ToDictionary(v => v[0], v => v[1]);
            }
        }
    }
}
