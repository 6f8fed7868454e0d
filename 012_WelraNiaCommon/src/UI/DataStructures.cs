/*
 * Maps key combinations to keyboard actions and carries the XML code that saves and loads them.
 * KeyboardMapping pairs one Keys value with one KeyboardAction, and writes a Keys element followed
 * by the action as XmlSerializer produces it. KeyboardMappingCollection keeps the mappings in a
 * list and mirrors that list with a dictionary from Keys to list position, so every add, remove or
 * Items assignment must update both. SerializableDictionary wraps each entry in item, key and
 * value elements, and the tag names used to read must match the ones used to write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace WelraNia.Common.UI
{
    public class KeyboardMapping : IXmlSerializable
    {
        public System.Windows.Forms.Keys Keys { get; set; }

        public KeyboardAction Action { get; set; }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create an instance before it calls
        /// ReadXml.
        /// </summary>
        public KeyboardMapping()
        {
        }

        public KeyboardMapping(System.Windows.Forms.Keys keys, KeyboardAction action)
        {
            Action = action;
            Keys = keys;
        }

        #region -- IXmlSerializable methods --

        /// <summary>
        /// This method is reserved and should not be used. When implementing the 
        ///    <see cref="T:System.Xml.Serialization.IXmlSerializable" /> interface, 
        ///    you should return null (Nothing in Visual Basic) from 
        ///    the System.Xml.Serialization.IXmlSerializable.GetSchema(), and implement 
        ///    a <see cref="T:System.Xml.Schema.XmlSchemaProviderAttribute" /> to specify 
        ///    the schema programmatically by returning an
        /// <see cref="T:System.Xml.Schema.XmlQualifiedName" />.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Xml.Schema.XmlSchema" /> that describes the XML 
        ///    representation of the object that is produced by the 
        ///    <see cref="T:System.Xml.Serialization.XmlSerializer" /> and consumed by 
        ///    the <see cref="T:System.Xml.Serialization.XmlSerializer" />.
        /// </returns>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return (null);
        }

        /// <summary>
        /// Generates a object from its XML representation.
        /// </summary>
        /// <param name="reader">
        /// The <see cref="T:System.Xml.XmlReader" /> stream 
        ///    from which the object is deserialized.
        /// </param>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            // XmlSerializer writes the wrapper element around WriteXml's output and hands ReadXml
            // a reader positioned on it, so the first and last calls here consume that wrapper's
            // start and end tags.
            reader.ReadStartElement();

            //Now read our KeyCodes
            reader.ReadStartElement("Keys");
            string strKeys = reader.ReadString();
            // Keys.ToString writes a combination as a comma list, for example Control|S becomes
            // "S, Control", and Enum.Parse accepts that list, so combined keys round-trip.
            Keys = (System.Windows.Forms.Keys)Enum.Parse(typeof(System.Windows.Forms.Keys), strKeys);
            reader.ReadEndElement();

            // The action must follow directly after the Keys element, in the same order WriteXml
            // writes it.
            XmlSerializer serializer = new XmlSerializer(typeof(KeyboardAction));
            Action = (KeyboardAction)serializer.Deserialize(reader);

            reader.ReadEndElement();
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">
        /// The <see cref="T:System.Xml.XmlWriter" /> stream 
        ///    to which the object is serialized.
        /// </param>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement("Keys");
            writer.WriteString(Keys.ToString());
            writer.WriteEndElement();

            XmlSerializer serializer = new XmlSerializer(typeof(KeyboardAction));

            serializer.Serialize(writer, Action);
        }

        #endregion
    }

    /// <summary>
    /// Holds the mappings in a list with a Keys-to-index dictionary for direct lookup. For every
    /// mapping, _mappingDict[m.Keys] equals m's position in _mappingCollection, so each Keys value
    /// appears at most once.
    /// </summary>
    public class KeyboardMappingCollection : ICollection<KeyboardMapping>
    {
        private List<KeyboardMapping> _mappingCollection;

        private readonly Dictionary<System.Windows.Forms.Keys, int> _mappingDict;

        /// <summary>
        /// Setting Items takes the given list itself rather than a copy and rebuilds the index from
        /// it. If the list holds the same Keys twice, Dictionary.Add throws an ArgumentException.
        /// Changes made through the list the getter returns do not update the index.
        /// </summary>
        [XmlArray("Mappings")]
        [XmlArrayItem("MappingItem")]
        public List<KeyboardMapping> Items
        {
            get { return _mappingCollection; }
            set
            {
                _mappingDict.Clear();
                _mappingCollection = value;
                for (int x = 0; x < _mappingCollection.Count; x++)
                    _mappingDict.Add(_mappingCollection[x].Keys, x);
            }
        }

        public KeyboardMappingCollection()
        {
            _mappingCollection = new List<KeyboardMapping>();
            _mappingDict = new Dictionary<System.Windows.Forms.Keys, int>();
        }

        /// <summary>
        /// The getter returns null for unmapped keys. The setter needs an existing mapping, because
        /// indexing _mappingDict with unknown keys throws KeyNotFoundException.
        /// </summary>
        public KeyboardAction this[System.Windows.Forms.Keys keys]
        {
            get
            {
                if (!Contains(keys))
                    return null;

                return _mappingCollection[_mappingDict[keys]].Action;
            }
            set { _mappingCollection[_mappingDict[keys]].Action = value; }
        }

        public List<System.Windows.Forms.Keys> this[KeyboardAction action]
        {
            get
            {
                // Scans the whole list and returns every Keys bound to the action, in list order,
                // or an empty list if none match.
                return (_mappingCollection.Where(mapping => mapping.Action == action).Select(mapping => mapping.Keys)).ToList();
            }
        }

        public IEnumerator<KeyboardMapping> GetEnumerator()
        {
            return _mappingCollection.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(KeyboardMapping item)
        {
            // The dictionary entry is added first, so a duplicate Keys throws before the list
            // grows and the two structures stay in step. The new item's index is the current
            // Count.
            _mappingDict.Add(item.Keys, _mappingCollection.Count);
            _mappingCollection.Add(item);
        }

        public void Clear()
        {
            _mappingCollection.Clear();
            _mappingDict.Clear();
        }

        public bool Contains(KeyboardMapping item)
        {
            // KeyboardMapping does not override Equals, so this checks for the same instance; a
            // separate mapping with equal keys and action is not found.
            return _mappingCollection.Contains(item);
        }

        public bool Contains(System.Windows.Forms.Keys keys)
        {
            return _mappingDict.ContainsKey(keys);
        }

        public void CopyTo(KeyboardMapping[] array, int arrayIndex)
        {
            _mappingCollection.CopyTo(array, arrayIndex);
        }

        public bool Remove(KeyboardMapping item)
        {
            // Removes whatever mapping holds the item's Keys, which need not be this instance.
            bool found = Contains(item.Keys);
            RemoveKeys(item.Keys);
            return found;
        }

        public bool RemoveAt(int index)
        {
            System.Windows.Forms.Keys keys = _mappingCollection[index].Keys;
            RemoveKeys(keys);
            return true;
        }

        /// <summary>
        /// Unknown keys are ignored. Every mapping after pos shifts down by one, so its index is
        /// rewritten: with A, B, C at 0, 1, 2, removing B leaves A at 0 and rewrites C from 2 to 1.
        /// </summary>
        public void RemoveKeys(System.Windows.Forms.Keys keys)
        {
            if (!Contains(keys))
                return;

            int pos = _mappingDict[keys];
            _mappingCollection.RemoveAt(pos);
            _mappingDict.Remove(keys);
            for (int x = pos; x < _mappingCollection.Count; x++)
                _mappingDict[_mappingCollection[x].Keys] = x;
        }

        public int Count
        {
            get { return _mappingCollection.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Each entry's key and value get their own XmlSerializer. XmlRoot names the element only when
    /// the dictionary is serialized as the top-level object.
    /// </summary>
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue>
        : Dictionary<TKey, TValue>, IXmlSerializable
    {
        /// <summary>
        /// ReadXml uses these names as well as WriteXml, so loading needs the same names that were
        /// used when saving.
        /// </summary>
        public string ItemTagName { get; set; }
        public string KeyTagName { get; set; }
        public string ValueTagName { get; set; }

        private const string c_DefaultItemTag = "Component";
        private const string c_DefaultKeyTag = "ComponentName";
        private const string c_DefaultValueTag = "MappingList";

        public SerializableDictionary()
        {
            ItemTagName = c_DefaultItemTag;
            KeyTagName = c_DefaultKeyTag;
            ValueTagName = c_DefaultValueTag;
        }

        public System.Xml.Schema.XmlSchema GetSchema()
        { return null; }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            XmlSerializer keySerializer = new
                XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new
                XmlSerializer(typeof(TValue));

            // An empty element such as <dictionary/> has no end tag, so the method steps past it
            // and returns before the loop and the final ReadEndElement.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            // Each pass consumes one whole item element. MoveToContent skips whitespace so that
            // the loop test sees the container's closing tag. Add throws if a key is already
            // present, including a key that was there before ReadXml ran.
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                reader.ReadStartElement(ItemTagName);
                reader.ReadStartElement(KeyTagName);

                TKey key = (TKey)keySerializer.Deserialize(reader);

                reader.ReadEndElement();
                reader.ReadStartElement(ValueTagName);

                TValue value = (TValue)valueSerializer.Deserialize(reader);

                reader.ReadEndElement();
                this.Add(key, value);
                reader.ReadEndElement();
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            XmlSerializer keySerializer = new
                XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new
                XmlSerializer(typeof(TValue));

            // Writes only the items; the caller writes the enclosing element, whose end tag
            // ReadXml's final ReadEndElement consumes.
            foreach (TKey key in Keys)
            {
                writer.WriteStartElement(ItemTagName);
                writer.WriteStartElement(KeyTagName);
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();
                writer.WriteStartElement(ValueTagName);
                TValue value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
