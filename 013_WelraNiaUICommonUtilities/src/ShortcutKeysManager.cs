/*
 * Holds one shared table of keyboard shortcuts, keyed by actor name, where each actor has a
 * KeyboardMappingCollection of key-to-action pairs. The table is saved to and loaded from XML.
 * Assign creates actors when needed and allows at most one action per key within an actor.
 * ProcessCmdKeys looks up an incoming key for an actor and hands the matching action to that
 * actor. Load replaces the whole table, so mappings assigned before loading are discarded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using TextReader = System.IO.TextReader;
using TextWriter = System.IO.TextWriter;

namespace WelraNia.UI.Common.Utilities
{
    [XmlRoot("ShortcutKeysManager")]
    public class ShortcutKeysManager
    {
        #region Singleton
        private static ShortcutKeysManager _instance;
        private const string c_RibbonActorName = "RibbonBar";
        public static ShortcutKeysManager GetInstance()
        {
            // Creates the instance on first call, and every later call returns that same object
            // and table.
            return _instance ?? (_instance = new ShortcutKeysManager());
        }
        #endregion

        #region public properties

        [XmlElement("ShortcutKeysMapping")]
        public SerializableDictionary<string, KeyboardMappingCollection> ShortcutKeyMappings { get; set; }
        #endregion
        #region Init
        private ShortcutKeysManager()
        {
            // These names are given to the SerializableDictionary for the entry, key and value
            // elements it uses in the saved XML.
            ShortcutKeyMappings = new SerializableDictionary<string, KeyboardMappingCollection>()
            {
                ItemTagName = "Component",
                KeyTagName = "ComponentName",
                ValueTagName = "MappingList"
            };
        }
        #endregion

        #region Public method
        public void Assign(IKeyboardActor actor, Keys keys, KeyboardAction action)
        {
            Assign(actor.GetActorName(), keys, action);
        }

        public void AssignForRibbon(Keys keys, KeyboardAction action)
        {
            Assign(c_RibbonActorName, keys, action);
        }

        /// <summary>
        /// Assigning a key again to the same action does nothing, while a key already bound to a
        /// different action throws. The same action can still receive several keys, which is why
        /// lookups by action return a list.
        /// </summary>
        public void Assign(string actorName, Keys keys, KeyboardAction action)
        {
            if (!ContainActor(actorName))
            {
                AddNewActor(actorName);
            }
            var mappingList = GetMappingListOf(actorName);
            if (mappingList.Contains(keys))
            {
                if (action == mappingList[keys])
                {
                    return;
                }

                throw new Exception("Cannot assign 1 keys combination for 2 different action.");
            }

            mappingList.Add(new KeyboardMapping(keys, action));
        }

        /// <summary>
        /// Returns null, not an empty collection, when the actor is unknown.
        /// </summary>
        public KeyboardMappingCollection GetMappingListOf(string actorName)
        {
            if (!ShortcutKeyMappings.ContainsKey(actorName))
            {
                return null;
            }

            return ShortcutKeyMappings[actorName];
        }

        public KeyboardMappingCollection GetMappingListOf(IKeyboardActor actor)
        {
            return GetMappingListOf(actor.GetActorName());
        }

        public void AddNewActor(string actorName)
        {
            AddNewActor(actorName, new KeyboardMappingCollection());
        }

        public void AddNewActor(string actorName, KeyboardMappingCollection mappingList)
        {
            ShortcutKeyMappings.Add(actorName, mappingList);
        }

        /// <summary>
        /// An unknown actor name is ignored.
        /// </summary>
        public void RemoveActor(string actorName)
        {
            if (ContainActor(actorName))
            {
                ShortcutKeyMappings.Remove(actorName);
            }
        }

        public bool ContainActor(string actorName)
        {
            return ShortcutKeyMappings.ContainsKey(actorName);
        }

        /// <summary>
        /// The same collection object moves under the new name; the new entry is added before the
        /// old one is removed.
        /// </summary>
        public void RenameActor(string oldName, string newName)
        {
            var mappingList = GetMappingListOf(oldName);
            if (mappingList == null || oldName == newName)
            {
                return;
            }
            AddNewActor(newName, mappingList);
            RemoveActor(oldName);
        }

        /// <summary>
        /// Returns false when the actor has no table or the key has no action. Otherwise the
        /// actor's own HandleKeyboardAction result is returned.
        /// </summary>
        public bool ProcessCmdKeys(IKeyboardActor actor, Keys keys)
        {
            if (!ShortcutKeyMappings.ContainsKey(actor.GetActorName()))
            {
                return false;
            }
            var action = ShortcutKeyMappings[actor.GetActorName()][keys];
            if (action == null)
            {
                return false;
            }
            return actor.HandleKeyboardAction(action);
        }

        public List<Keys> GetShortcutKeyOf(IKeyboardActor actor, KeyboardAction action)
        {
            return GetShortcutKeyOf(actor.GetActorName(), action);
        }

        /// <summary>
        /// Looking up by action gives every key bound to that action for the actor.
        /// </summary>
        public List<Keys> GetShortcutKeyOf(string actorName, KeyboardAction action)
        {
            var keys = ShortcutKeyMappings[actorName][action];
            return keys;
        }

        /// <summary>
        /// Reads the RibbonBar actor's table. When several keys are bound only the first is
        /// returned, and when none are bound Keys.None is returned.
        /// </summary>
        public Keys GetRibbonShortcutKey(KeyboardAction action)
        {
            if (!ContainActor(c_RibbonActorName))
            {
                return Keys.None;
            }
            var keys = ShortcutKeyMappings[c_RibbonActorName][action];
            if (keys == null || keys.Count == 0)
            {
                return Keys.None;
            }
            return keys[0];
        }

        /// <summary>
        /// Serializes the whole manager under the ShortcutKeysManager root element and overwrites
        /// any existing file.
        /// </summary>
        public void Save(string filePath)
        {
            using (TextWriter writer = new StreamWriter(filePath))
            {
                var serializer = new XmlSerializer(GetType());
                serializer.Serialize(writer, this);
            }
        }

        public void Load(string filePath)
        {
            using (TextReader reader = new StreamReader(filePath))
            {
                Load(reader);
            }
        }

        /// <summary>
        /// Deserializes into a separate instance and keeps only its table, so the singleton that
        /// callers already hold stays the same object while its contents change.
        /// </summary>
        public void Load(TextReader reader)
        {
            var serializer = new XmlSerializer(GetType());
            var keyMappings = (ShortcutKeysManager)serializer.Deserialize(reader);
            ShortcutKeyMappings = keyMappings.ShortcutKeyMappings;
        }

        /// <summary>
        /// Removes every actor, RibbonBar included; later Assign calls add actors again as needed.
        /// </summary>
        public void Reset()
        {
            ShortcutKeyMappings.Clear();
        }

        #endregion
    }
}
