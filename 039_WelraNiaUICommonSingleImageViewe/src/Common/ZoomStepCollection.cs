using System;
using System.Collections;
using WelraNia.UI.Common.SingleImageViewer.Options;

namespace WelraNia.UI.Common.SingleImageViewer.Common
{
    /// <summary>
    /// The zoom steps of the zoom options, in percent. Adding goes through the options, which
    /// refuse duplicates and steps outside the effective zoom range.
    /// </summary>
    public class ZoomStepCollection : IList
    {
        private readonly OptionsZoom _owner;

        public ZoomStepCollection(OptionsZoom owner)
        {
            _owner = owner;
        }

        public int Count
        {
            get { return _owner.ZoomStepsCore.Count; }
        }

        public object this[int index]
        {
            get { return _owner.ZoomStepsCore[index]; }
            set
            {
                RemoveAt(index);
                Insert(index, value);
            }
        }

        public int Add(object value)
        {
            return _owner.AddZoomStep(Count, value) ? Count - 1 : -1;
        }

        public void AddRange(object[] values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public void Insert(int index, object value)
        {
            _owner.AddZoomStep(index, value);
        }

        public void RemoveAt(int index)
        {
            _owner.ZoomStepsCore.RemoveAt(index);
        }

        public void Remove(object value)
        {
            _owner.ZoomStepsCore.Remove(Convert.ToInt32(value));
        }

        public bool Contains(object value)
        {
            return _owner.ZoomStepsCore.Contains(Convert.ToInt32(value));
        }

        public int IndexOf(object value)
        {
            return _owner.ZoomStepsCore.IndexOf(Convert.ToInt32(value));
        }

        public void Clear()
        {
            _owner.ZoomStepsCore.Clear();
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)_owner.ZoomStepsCore).CopyTo(array, index);
        }

        public object SyncRoot
        {
            get { return this; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public IEnumerator GetEnumerator()
        {
            return _owner.ZoomStepsCore.GetEnumerator();
        }
    }
}
