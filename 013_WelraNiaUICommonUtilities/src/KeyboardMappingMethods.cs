/*
 * Stores mappings from key combinations to commands and persists them as XML. KeyboardMapping
 * pairs a Windows Forms Keys value (modifiers combined with a key) with a KeyboardAction and
 * writes itself as a Keys element with the enum text, followed by the serialized action.
 * KeyboardMappingCollection keeps the mappings in a list in insertion order plus a dictionary from
 * Keys to list position. Each key combination therefore appears at most once, lookup by keys needs
 * no scan, and lookup by action scans the list. SerializableDictionary writes each entry as an
 * item element holding a key element and a value element, with tag names taken from its
 * properties.
 */
namespace WelraNia.UI.Common.Utilities
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;
	using System.Xml;
	using System.Xml.Serialization;

	/// <summary>
	/// Dictionary that can be serialized to XML.
	/// </summary>
	[XmlRoot("dictionary")]
	public class SerializableDictionary<TKey, TValue>
		: Dictionary<TKey, TValue>, IXmlSerializable
	{
		#region Fields ...
		/// <summary>
		/// A dictionary that XmlSerializer creates through the parameterless constructor always
		/// reads and writes with these default tag names.
		/// </summary>
		private const string c_DefaultItemTag = "Component";
		private const string c_DefaultKeyTag = "ComponentName";
		private const string c_DefaultValueTag = "MappingList";
		#endregion

		#region Properties ...
		/// <summary>
		/// Reading and writing use the same three properties, so a dictionary can only read XML
		/// written with the same tag names.
		/// </summary>
		public string ItemTagName { get; set; }
		public string KeyTagName { get; set; }
		public string ValueTagName { get; set; }
		#endregion

		#region Methods ...
		public SerializableDictionary()
		{
			ItemTagName = c_DefaultItemTag;
			KeyTagName = c_DefaultKeyTag;
			ValueTagName = c_DefaultValueTag;
		}
		#endregion

		#region IXmlSerializable Members
		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Generates an object from its XML representation.
		/// </summary>
		/// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> stream from which the object is deserialized.</param>
		public void ReadXml(XmlReader reader)
		{
			// Serializers are built on each call, one per type, and each expects its own root
			// element inside the key and value tags.
			var keySerializer = new XmlSerializer(typeof(TKey));
			var valueSerializer = new XmlSerializer(typeof(TValue));

			// Must be checked before Read. A self-closing wrapper has no end tag, so after
			// stepping past it there is nothing more to consume, and the loop and final
			// ReadEndElement are skipped.
			bool wasEmpty = reader.IsEmptyElement;
			reader.Read();

			if (wasEmpty)
				return;

			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.ReadStartElement(ItemTagName);

				reader.ReadStartElement(KeyTagName);
				var key = (TKey)keySerializer.Deserialize(reader);
				reader.ReadEndElement();

				reader.ReadStartElement(ValueTagName);
				var value = (TValue)valueSerializer.Deserialize(reader);
				reader.ReadEndElement();

				// Dictionary.Add throws ArgumentException if the XML repeats a key; entries read
				// before the repeat stay in the dictionary.
				Add(key, value);

				reader.ReadEndElement();
				// Skips whitespace between items so the loop test sees either the next item start
				// or the wrapper end.
				reader.MoveToContent();
			}
			// Consumes the wrapper end tag, leaving the reader after the element as
			// IXmlSerializable requires.
			reader.ReadEndElement();
		}

		/// <summary>
		/// Converts an object into its XML representation.
		/// </summary>
		/// <param name="writer">The <see cref="T:System.Xml.XmlWriter"/> stream to which the object is serialized.</param>
		public void WriteXml(XmlWriter writer)
		{
			var keySerializer = new XmlSerializer(typeof(TKey));
			var valueSerializer = new XmlSerializer(typeof(TValue));

			// Writes only the entries, because XmlSerializer writes the surrounding element. With
			// the default tags, each entry becomes a Component element holding ComponentName with
			// the key XML and MappingList with the value XML.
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
		#endregion
	}

	/// <summary>
	/// KeyMapping class.
	/// </summary>
	public class KeyboardMapping : IXmlSerializable
	{
		#region Properties ...
		/// <summary>
		/// Gets or sets the keys .
		/// </summary>
		/// <value>The keys .</value>
		public Keys Keys
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the action of the key mapping.
		/// </summary>
		public KeyboardAction Action
		{
			get;
			set;
		}
		#endregion

		#region Constructors ...
		/// <summary>
		/// Initializes a new instance of the <see cref="KeyboardMapping"/> class.
		/// </summary>
		public KeyboardMapping()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="KeyboardMapping"/> class.
		/// </summary>
		/// <param name="keys">The keys of the mapping</param>
		/// <param name="action">The action of the mapping</param>
		public KeyboardMapping(Keys keys, KeyboardAction action)
		{
			Action = action;
			Keys = keys;
		}
		#endregion

		#region IXmlSerializable Members
		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			// Steps into the mapping's own wrapper element; the reader must be on that start tag.
			reader.ReadStartElement();
			reader.ReadStartElement("Keys");
			var key = reader.ReadString();
			// Enum.Parse accepts the comma-separated form that Keys.ToString() produces for
			// combined flags. Keys.Control | Keys.C is written as "C, Control" and parses back to
			// the same value; an unknown name throws ArgumentException.
			this.Keys = (Keys)Enum.Parse(typeof(Keys), key);
			reader.ReadEndElement();
			var serializer = new XmlSerializer(typeof(KeyboardAction));
			// Expects a KeyboardAction element right after Keys, holding Description and Id. The
			// result is a new instance, not the predefined field, and matches that field only
			// through Id equality.
			Action = (KeyboardAction)serializer.Deserialize(reader);
			reader.ReadEndElement();
		}

		public void WriteXml(XmlWriter writer)
		{
			// Writes Keys and then the action, the same order ReadXml reads them in; the wrapper
			// element comes from the caller.
			writer.WriteStartElement("Keys");
			writer.WriteString(Keys.ToString());
			writer.WriteEndElement();

			var serializer = new XmlSerializer(typeof(KeyboardAction));
			serializer.Serialize(writer, Action);
		}
		#endregion
	}

	/// <summary>
	/// Keyboard mapping collection class .
	/// </summary>
	public class KeyboardMappingCollection : ICollection<KeyboardMapping>
	{
		#region Fields ...
		/// <summary>
		/// Invariant: for every index i, _mappingDict[_mappingCollection[i].Keys] == i. Every
		/// method that changes this list must update both fields together.
		/// </summary>
		private List<KeyboardMapping> _mappingCollection;
		private readonly Dictionary<Keys, int> _mappingDict;
		#endregion

		#region Properties ...
		[XmlArray("Mappings"), XmlArrayItem("MappingItem")]
		public List<KeyboardMapping> Items
		{
			get { return _mappingCollection; }
			// Takes the assigned list itself and rebuilds the index from it. A repeated key
			// combination in that list makes Dictionary.Add throw ArgumentException, and later
			// direct changes to that list bypass the index.
			set
			{
				_mappingDict.Clear();
				_mappingCollection = value;
				for (int i = 0; i < _mappingCollection.Count; i++)
				{
					_mappingDict.Add(_mappingCollection[i].Keys, i);
				}
			}
		}
		#endregion ...

		#region Methods ...
		public KeyboardMappingCollection()
		{
			_mappingCollection = new List<KeyboardMapping>();
			_mappingDict = new Dictionary<Keys, int>();
		}
		#endregion ...

		#region Indexer Methods ...
		/// <summary>
		/// Gets the keyboard action for the specified key combination.
		/// </summary>
		/// <value>The keyboard action</value>
		public KeyboardAction this[Keys keys]
		{
			get
			{
				// A key combination with no mapping yields null here rather than throwing.
				if (!Contains(keys))
				{
					return null;
				}
				return _mappingCollection[_mappingDict[keys]].Action;
			}
			set
			{
				// Only replaces the action of an existing mapping. For keys not present, the
				// dictionary lookup throws KeyNotFoundException instead of adding a mapping.
				_mappingCollection[_mappingDict[keys]].Action = value;
			}
		}

		/// <summary>
		/// Gets the key combinations mapped to the specified keyboard action.
		/// </summary>
		/// <value>The key combinations for the specified keyboard action.</value>
		public List<Keys> this[KeyboardAction action]
		{
			get
			{
				// Scans the list using KeyboardAction ==, so matching is by Id. One action may be
				// bound to several key combinations, returned in list order; an unbound action
				// gives an empty list.
				var list = _mappingCollection.Where(mapping => mapping.Action == action).Select(mapping => mapping.Keys).ToList();
				return list;
			}
		}
		#endregion ...

		#region ICollection<KeyboardMapping> Members
		#region IEnumerable<KeyboardMapping> Members
		/// <summary>
		/// Creates an enumerator for the <see cref="T:System.Collections.Generic.IEnumerable`1"/> collection .
		/// </summary>
		/// <returns>An enumerator that can be used to iterate through the collection.</returns>
		public IEnumerator<KeyboardMapping> GetEnumerator()
		{
			return _mappingCollection.GetEnumerator();
		}
		#endregion ...

		#region IEnumerable Members
		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.</returns>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
		#endregion ...

		/// <summary>
		/// Adds a mapping to the keyboard mapping collection .
		/// </summary>
		/// <param name="item">The item .</param>
		public void Add(KeyboardMapping item)
		{
			// Indexes first, so a duplicate key combination makes Dictionary.Add throw before the
			// list is touched. The new index is the current Count, e.g. 3 when three mappings are
			// held.
			_mappingDict.Add(item.Keys, _mappingCollection.Count);
			_mappingCollection.Add(item);
		}

		/// <summary>
		/// Clears the keyboard mapping collection .
		/// </summary>
		public void Clear()
		{
			_mappingCollection.Clear();
			_mappingDict.Clear();
		}

		/// <summary>
		/// Determines whether the <see cref="T:System.Collections.Generic.ICollection`1"/> contains a specific value.
		/// </summary>
		/// <param name="item">The object to locate in the <see cref="T:System.Collections.Generic.ICollection`1"/>.</param>
		/// <returns>
		/// True if item is found in the <see cref="T:System.Collections.Generic.ICollection`1"/>; otherwise, false.
		/// </returns>
		public bool Contains(KeyboardMapping item)
		{
			// Uses List.Contains with KeyboardMapping's inherited Equals, which compares
			// references, so only the same instance matches.
			return _mappingCollection.Contains(item);
		}

		/// <summary>
		/// Determines whether the collection contains the specified keys .
		/// </summary>
		/// <param name="keys">The keys .</param>
		/// <returns>
		///   <c>true</c> if the collection contains the specified mapping; otherwise, <c>false</c>.
		/// </returns>
		public bool Contains(Keys keys)
		{
			return _mappingDict.ContainsKey(keys);
		}

		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="array">The array.</param>
		/// <param name="arrayIndex">Index of the array.</param>
		public void CopyTo(KeyboardMapping[] array, int arrayIndex)
		{
			_mappingCollection.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Removes the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>
		///	True if item was successfully removed from the 
		///	<see cref="T:System.Collections.Generic.ICollection`1"/>;
		///	otherwise, false. This method also returns false if 
		///	<paramref name="item"/> is not found in the original 
		///	<see cref="T:System.Collections.Generic.ICollection`1"/>.
		/// </returns>
		public bool Remove(KeyboardMapping item)
		{
			// Removes whatever mapping holds item.Keys, even a different instance, and reports
			// whether a mapping with those keys was present.
			bool found = Contains(item.Keys);
			RemoveKeys(item.Keys);
			return found;
		}

		/// <summary>
		/// Removes the mapping at the specified index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>
		/// True if the mapping was removed.
		/// </returns>
		public bool RemoveAt(int index)
		{
			// An index outside 0..Count-1 throws ArgumentOutOfRangeException from the list before
			// anything is removed.
			Keys keys = _mappingCollection[index].Keys;
			RemoveKeys(keys);
			return true;
		}

		/// <summary>
		/// Removes the keys .
		/// </summary>
		/// <param name="keys">The keys .</param>
		public void RemoveKeys(Keys keys)
		{
			// Keys that have no mapping are ignored without error.
			if (!Contains(keys))
			{
				return;
			}

			int pos = _mappingDict[keys];

			_mappingCollection.RemoveAt(pos);
			_mappingDict.Remove(keys);

			// Entries after pos moved down one slot, so their stored indices are rewritten.
			// Example: Ctrl+C, Ctrl+V and Delete sit at 0, 1 and 2; removing Ctrl+V leaves Delete
			// at 1, and its dictionary value changes from 2 to 1.
			for (int i = pos; i < _mappingCollection.Count; i++)
			{
				_mappingDict[_mappingCollection[i].Keys] = i;
			}
		}

		/// <summary>
		/// Gets the number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1"/>.
		/// </summary>
		/// <returns>The number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1"/>.</returns>
		public int Count
		{
			get { return _mappingCollection.Count; }
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.
		/// </summary>
		/// <returns>True if the <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only; otherwise, false.</returns>
		public bool IsReadOnly
		{
			get { return false; }
		}
		#endregion
	}
}
