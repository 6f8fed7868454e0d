using System;
using System.Collections.Generic;
using System.Collections;

namespace WelraNia.Common.Data
{
    /// <summary>
    /// Represents a collection of property or sub properties
    /// </summary>
    public class PropItemCollection<T> : ICollection<T>, IEnumerable<T> where T:PropItem
    {
        private List<string> m_ItemsKey;
        private Dictionary<string, T> m_Dict;

        public event EventHandler<PropItemChangedEventArgs> ItemAdded;
        protected virtual void OnItemAdded(T item)
        {
            if (ItemAdded != null) {
                ItemAdded(this, new PropItemChangedEventArgs(item));
            }
        }
        public event EventHandler<PropItemChangedEventArgs> ItemRemoved;
        protected virtual void OnItemRemoved(T item)
        {
            if (ItemRemoved != null) {
                ItemRemoved(this, new PropItemChangedEventArgs(item));
            }
        }
        public event EventHandler Cleared;
        protected virtual void OnCleared()
        {
            if (Cleared != null) {
                Cleared(this, EventArgs.Empty);
            }
        }

        public PropItemCollection()
        {
            this.m_ItemsKey = new List<string>();
            this.m_Dict = new Dictionary<string, T>();
        }

        /// <summary>
        /// Gets the item at the specified index
        /// </summary>
        /// <param name="index">The zero-based index of the element to get</param>
        /// <returns>The item at the specified index</returns>
        public T this[int index]
        {
            get
            {
                return this.m_Dict[m_ItemsKey[index]];
            }
        }

        /// <summary>
        /// Gets the item associated with the specified key
        /// </summary>
        /// <param name="key">The key of the item to get</param>
        /// <returns>The item with the specified key</returns>
        public T this[string key]
        {
            get
            {
                return this.m_Dict[key];
            }
        }

        #region ICollection<T> Members

        /// <summary>
        /// Adds an item to the ICollection
        /// </summary>
        /// <param name="item">The item to add</param>
        public void Add(T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException();
            }
            this.m_ItemsKey.Add(item.Id);
            this.m_Dict.Add(item.Id, item);
            OnItemAdded(item);
        }

        /// <summary>
        /// Adds all items to the collection
        /// </summary>
        /// <param name="items">The items to add</param>
        public void AddRange(params T[] items)
        {
            foreach (var item in items)
            {
                this.Add(item);
            }
        }

        /// <summary>
        /// Removes all items from the ICollection
        /// </summary>
        public void Clear()
        {
            this.m_ItemsKey.Clear();
            this.m_Dict.Clear();
            OnCleared();
        }

        /// <summary>
        /// Determines whether the ICollection contains a specific element
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Contains(T item)
        {
            return this.m_Dict.ContainsKey(item.Id);
        }

        /// <summary>
        /// Copies the elements of the ICollection to an Array
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from ICollection. The Array must have zero-based indexing</param>
        /// <param name="arrayIndex">The zero-based index in array at which copying begins</param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            int i = 0;
            int j = arrayIndex;
            while (i < this.Count)
            {
                array[j] = this[i];
                i++;
                j++;
            }
        }

        public int Count
        {
            get { return this.m_ItemsKey.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes the first occurrence of an element from ICollection
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Remove(T item)
        {
            if (this.Contains(item))
            {
                string key = item.Id;
                this.m_ItemsKey.Remove(key);
                this.m_Dict.Remove(key);
                OnItemRemoved(item);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the ICollection item at the specified position
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove</param>
        /// <returns></returns>
        public bool RemoveAt(int index)
        {
            return this.Remove(this[index]);
        }

        #endregion

        #region IEnumerable<T> Members

        /// <summary>
        /// Returns an enumerator that iterates through the ICollection.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<T> GetEnumerator()
        {
            foreach (string key in this.m_ItemsKey)
            {
                yield return this[key];
            }
        }

        #endregion
        
        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (string key in this.m_ItemsKey)
            {
                yield return this[key];
            }
        }
        
        #endregion
    }
}
