namespace WelraNia.UI.Common.JobBaseManager
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    public class ImageDecompressor
    {
        private class ThumbData
        {
            private Bitmap m_thumbBitmap;
            private int m_thumbSize;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="bitmap"></param>
            /// <param name="size"></param>
            public ThumbData(Bitmap bitmap, int size)
            {
                m_thumbBitmap = bitmap;
                m_thumbSize = size;
            }

            public Bitmap ThumbBitmap
            {
                get { return m_thumbBitmap; }
            }

            public int ThumbSize
            {
                get { return m_thumbSize; }
            }
        }

        private class QueryData
        {
            private string m_fileName;
            private int m_thumbSize;
            private byte[] m_buffer;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="fileName"></param>
            /// <param name="thumbSize"></param>
            /// <param name="buffer"></param>
            public QueryData(string fileName, int thumbSize, byte[] buffer)
            {
                m_fileName = fileName;
                m_thumbSize = thumbSize;
                m_buffer = buffer;
            }

            public string FileName
            {
                get { return m_fileName; }
            }

            public int ThumbSize
            {
                get { return m_thumbSize; }
            }

            public byte[] Buffer
            {
                get { return m_buffer; }
            }
        }

        private class OrderedDictionary<TKey, TValue>
        {
            private Dictionary<TKey, TValue> m_dict = null;
            private LinkedList<TKey> m_keys = null;
            private int m_capacity;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="capacity">The total number of elements that can be held</param>
            public OrderedDictionary(int capacity)
            {
                m_dict = new Dictionary<TKey, TValue>(capacity);
                m_keys = new LinkedList<TKey>();
                m_capacity = capacity;
            }

            /// <summary>
            /// Clears the elements in this dictionary.
            /// </summary>
            public void Clear()
            {
                m_dict.Clear();
                m_keys.Clear();
            }

            /// <summary>
            /// Adds the given key/value item as the last item in this dictionary.
            /// </summary>
            /// <param name="key"></param>
            /// <param name="value"></param>
            public void AddLast(TKey key, TValue value)
            {
                m_dict.Add(key, value);
                m_keys.AddLast(key);
            }

            /// <summary>
            /// Adds the given key/value item as the first item in this dictionary.
            /// </summary>
            /// <param name="key"></param>
            /// <param name="value"></param>
            public void AddFirst(TKey key, TValue value)
            {
                m_dict.Add(key, value);
                m_keys.AddFirst(key);
            }

            /// <summary>
            /// Replaces the value of the item in this dictionary.
            /// Does nothing if there is no such item.
            /// </summary>
            /// <param name="key"></param>
            /// <param name="newValue"></param>
            public void Replace(TKey key, TValue newValue)
            {
                if (!m_keys.Contains(key))
                {
                    return;
                }
                m_dict[key] = newValue;
            }

            /// <summary>
            /// Removes the element associated with the given key
            /// </summary>
            /// <param name="key"></param>
            /// <returns></returns>
            public TValue Remove(TKey key)
            {
                TValue value = m_dict[key];
                m_dict.Remove(key);
                m_keys.Remove(key);

                return value;
            }

            /// <summary>
            /// Removes the first element in this dictionary
            /// </summary>
            /// <returns></returns>
            public TValue RemoveFirst()
            {
                return Remove(m_keys.First.Value);
            }

            /// <summary>
            /// Removes the last element in this dictionary
            /// </summary>
            /// <returns></returns>
            public TValue RemoveLast()
            {
                return Remove(m_keys.Last.Value);
            }

            /// <summary>
            /// Gets the value of the item associated with the given key.
            /// </summary>
            /// <param name="key"></param>
            /// <returns></returns>
            public TValue Get(TKey key)
            {
                return m_dict[key];
            }

            /// <summary>
            /// Determines whether this dictionary has a item associated with the given key or not.
            /// </summary>
            /// <param name="key"></param>
            /// <returns></returns>
            public bool ContainsKey(TKey key)
            {
                if (key == null) return false;
                return m_dict.ContainsKey(key);
            }

            /// <summary>
            /// Gets the number of elements that are in this dictionary.
            /// </summary>
            public int Count
            {
                get { return m_dict.Count; }
            }

            /// <summary>
            /// Determines whether this dictionary is full or not.
            /// </summary>
            public bool IsFull
            {
                get { return m_dict.Count > m_capacity; }
            }
        }

        private OrderedDictionary<string, ThumbData> m_readyList;
        private OrderedDictionary<string, QueryData> m_queryList;
        private Dictionary<string, QueryData> m_queryingList;
        private Stack<QueryData> m_waitingQueries = new Stack<QueryData>();
        private bool m_batchProcessing;

        public ImageDecompressor(int readyListSize, int queryListSize)
        {
            m_readyList = new OrderedDictionary<string, ThumbData>(readyListSize);
            m_queryList = new OrderedDictionary<string, QueryData>(queryListSize);
            m_queryingList = new Dictionary<string, QueryData>();
        }

        public Bitmap Query(byte[] buffer, string fileName, int size, bool async)
        {
            if (fileName == null || size == 0)
            {
                return null;
            }

            Bitmap bmp = null;
            bool inject = true;
            lock (m_readyList)
            {
                if (m_readyList.ContainsKey(fileName))
                {
                    ThumbData data = m_readyList.Get(fileName);
                    bmp = data.ThumbBitmap;
                    if (Math.Abs(size - data.ThumbSize) < 10 || size == -1)
                    {
                        inject = false;
                    }
                }
            }
            if (inject)
            {
                if (!m_batchProcessing)
                {
                    PlaceQuery(new QueryData(fileName, size, buffer), async);
                    if (!async)
                    {
                        lock (m_readyList)
                        {
                            if (m_readyList.ContainsKey(fileName))
                            {
                                bmp = m_readyList.Get(fileName).ThumbBitmap;
                            }
                        }
                    }
                }
                else
                {
                    m_waitingQueries.Push(new QueryData(fileName, size, buffer));
                }
            }

            return bmp;
        }

        public void Inject(string fileName, Bitmap bmp, int size)
        {
            lock (m_readyList)
            {
                if (m_readyList.ContainsKey(fileName))
                {
                    m_readyList.Replace(fileName, new ThumbData(bmp, size));
                }
                else
                {
                    m_readyList.AddLast(fileName, new ThumbData(bmp, size));
                }
                if (m_readyList.IsFull)
                {
                    m_readyList.RemoveFirst();
                }
            }
        }

        public void Eject(string imageFile)
        {
            lock (m_readyList)
            {
                if (m_readyList.ContainsKey(imageFile))
                {
                    m_readyList.Remove(imageFile);
                }
            }
        }

        /// <summary>
        /// Clears the dictionary.
        /// </summary>
        /// <param name="clearQueries">If true, even the pending queries' list is cleared; otherwise not.</param>
        public void Clear(bool clearQueries)
        {
            lock (m_readyList)
            {
                m_readyList.Clear();
            }
            if (clearQueries)
            {
                lock (m_queryingList)
                {
                    m_queryingList.Clear();
                }

                lock (m_queryList)
                {
                    m_queryList.Clear();
                }
            }
        }

        /// <summary>
        /// Begins a batch process. The following queries are processed all at once.
        /// </summary>
        public void BeginBatchProcess()
        {
            if (m_batchProcessing)
            {
                return;
            }
            m_waitingQueries.Clear();
            m_batchProcessing = true;
        }

        /// <summary>
        /// Ends the batch process. All the queries pushed since the begin batch process, are processed
        /// now in the given order.
        /// The thread synchronized by system is started.
        /// </summary>
        public void EndBatchProcess()
        {
            if (!m_batchProcessing)
            {
                return;
            }

            while (m_waitingQueries.Count > 0)
            {
                PlaceQuery(m_waitingQueries.Pop(), true);
            }

            m_batchProcessing = false;
        }

        /// <summary>
        /// Tries to place the given query item in the query dictionary
        /// </summary>
        /// <param name="data"></param>
        private void PlaceQuery(QueryData data, bool async)
        {
            lock (m_queryingList)
            {
                if (m_queryingList.ContainsKey(data.FileName))
                {
                    return;
                }
            }
            lock (m_queryList)
            {
                if (m_queryList.ContainsKey(data.FileName))
                {
                    m_queryList.Remove(data.FileName);
                }

                m_queryList.AddFirst(data.FileName, data);
                if (m_queryList.IsFull)
                {
                    m_queryList.RemoveLast();
                }
            }
            if (async)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(DecompressImage, this);
            }

            else
            {
                DecompressImage(this);
            }
        }

        /// <summary>
        /// This is called back by the thread pool;
        /// </summary>
        private static void DecompressImage(object stateInfo)
        {
            ImageDecompressor obj = stateInfo as ImageDecompressor;
            if (obj == null)
            {
                return;
            }

            QueryData data;
            lock (obj.m_queryList)
            {
                if (obj.m_queryList.Count <= 0)
                {
                    return;
                }
                data = obj.m_queryList.RemoveFirst();
            }

            lock (obj.m_queryingList)
            {
                if (obj.m_queryingList.ContainsKey(data.FileName))
                {
                    return;
                }
                obj.m_queryingList.Add(data.FileName, data);
            }

            Bitmap bmp;
            try
            {
                bmp = ImageUtility.GetThumbnail(data.Buffer, data.ThumbSize);
            }
            catch (Exception)
            {
                lock (obj.m_queryingList)
                {
                    obj.m_queryingList.Remove(data.FileName);
                }
                return;
            }
            lock (obj.m_readyList)
            {
                if (obj.m_readyList.ContainsKey(data.FileName))
                {
                    obj.m_readyList.Replace(data.FileName, new ThumbData(bmp, data.ThumbSize));
                }
                else
                {
                    obj.m_readyList.AddLast(data.FileName, new ThumbData(bmp, data.ThumbSize));
                }
                if (obj.m_readyList.IsFull)
                {
                    obj.m_readyList.RemoveFirst();
                }
            }

            lock (obj.m_queryingList)
            {
                obj.m_queryingList.Remove(data.FileName);
            }
        }
    }
}
