using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Galtarix.Vrs.OcrProfileCom
{
	/// <summary>
	/// A zero based collection intended as a replacement for Array.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[Guid("fa223b37-c175-11ed-966a-000c29043ee4")]
	[ProgId("Vrs.DorvolinVrsCollection")]
	public class DorvolinVrsCollection : IDorvolinVrsCollection, IList, ICollection, IEnumerable
	{
		//Our data storage
		private ArrayList m_oInnerArray;

		/// <summary>
		/// Default constructor
		/// </summary>
		public DorvolinVrsCollection()
		{
			// Create an array list to hold our data.
			m_oInnerArray = new ArrayList();

		}//DorvolinVrsCollection constructor


		/// <summary>
		/// Ensure that our inner array is cleaned up properly
		/// </summary>
		~DorvolinVrsCollection()
		{
			Clear();
		}//DorvolinVrsCollection destructor


		/// <summary>
		/// Gets the number of elements actually contained in this instance.
		/// </summary>
		public int Count
		{
			get
			{
				return m_oInnerArray.Count;
			}
		}//Count


		#region ICollection
		/// <summary>
		/// Returns an object to synchronize access to the collection.
		/// </summary>
		public Object SyncRoot
		{
			get
			{
				return this;
			}
		}//SyncRoot


		/// <summary>
		/// Returns whether access to this collection is synchronized (thread-safe)
		/// </summary>
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}//IsSynchronized
		#endregion //ICollection


		#region IList
		/// <summary>
		/// Returns whether this collection is read-only
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}//IsReadOnly


		/// <summary>
		/// Returns whether this collection is fixed size
		/// </summary>
		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}//IsFixedSize


		/// <summary>
		/// Indexer - Return the indexed element
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		public Object this[int index]
		{
			get
			{
				return m_oInnerArray[index];
			}
			set
			{
				m_oInnerArray[index] = value;
			}
		}//indexer
		#endregion //IList


		#region ICollection
		/// <summary>
		/// Copies the array list to an System.Array
		/// </summary>
		///
		/// <param name="array">Target array</param>
		/// <param name="index">Target index to insert contents into</param>
		public void CopyTo( System.Array array, int index )
		{
			m_oInnerArray.CopyTo( array, index );
		}//CopyTo
		#endregion //ICollection


		#region IEnumerable
		/// <summary>
		/// Returns an enumerator for the collection
		/// </summary>
		/// <returns>An enumerator over the elements of the collection.</returns>
		public IEnumerator GetEnumerator()
		{
			return m_oInnerArray.GetEnumerator();
		}//GetEnumerator
		#endregion //IEnumerable


		#region IList
		/// <summary>
		/// Adds an element at the end of the collection
		/// </summary>
		///
		/// <param name="objToAdd">Object to add at the end of the collection.</param>
		/// <returns>Index at which the element was added.</returns>
		public int Add(Object objToAdd)
		{
			if (objToAdd != null)
			{
				return m_oInnerArray.Add(objToAdd);
			}

			return -1;

		}//Add


		/// <summary>
		/// Returns whether the targeted element is in this collection
		/// </summary>
		///
		/// <param name="value">Element to find in this collection</param>
		/// <returns>true if the collection contains the specified object; otherwise, false.</returns>
		public bool Contains(Object value)
		{
			return m_oInnerArray.Contains(value);
		}//Contains


		/// <summary>
		/// Clears the collection of all elements
		/// </summary>
		public void Clear()
		{
			m_oInnerArray.Clear();
		}//Clear


		/// <summary>
		/// Returns the index of the first occurrence of the specified object value.
		/// </summary>
		///
		/// <param name="value">Object value to find in this collection</param>
		/// <returns>The index of the value parameter if found in the collection; otherwise, -1.</returns>
		public int IndexOf(Object value)
		{
			if (value != null)
			{
				return m_oInnerArray.IndexOf(value);
			}

			return -1;

		}//IndexOf


		/// <summary>
		/// Insert an element at the specified index
		/// </summary>
		///
		/// <param name="index">Index to insert new element</param>
		/// <param name="value">New value to add.</param>
		public void Insert(int index, Object value)
		{
			if (value != null)
			{
				m_oInnerArray.Insert(index, value);
			}
		}//Insert


		/// <summary>
		/// Removes an object from the current collection based on its value
		/// </summary>
		/// <param name="value">Object to remove</param>
		public void Remove(Object value)
		{
			if (value != null)
			{
				m_oInnerArray.Remove(value);
			}
		}//Remove


		/// <summary>
		/// Removes an object from the current collection based on its index.
		/// </summary>
		///
		/// <param name="index">Index of the object to remove</param>
		public void RemoveAt(int index)
		{
			if (index >= 0 && index < m_oInnerArray.Count)
			{
				m_oInnerArray.RemoveAt(index);
			}
		}//RemoveAt


		/// <summary>
		/// Sorts the current collection using the IComparer algorithm.
		/// </summary>
		public void Sort()
		{
			m_oInnerArray.Sort();
		}//Sort
		#endregion //IList
	}//DorvolinVrsCollection
}
