/*
 * Holds an integer, a string and a set of barcode type flags that are read-only from outside, and
 * saves and restores them by name through the toolkit serializer and deserializer.
 */
namespace WelraNia.UI.Common.JobBaseManager
{
    using System;

    using Galtarix.Eclipse.Toolkit;

    public class BarCodeResult : ISerialize
    {
        public int FromBarCode
        {
            get { return m_FromBarCode; }
        }
        public string Value
        {
            get { return m_Value; }
        }
        public BarcodeTypeFlags BarcodeType
        {
            get { return _barcodeType; }
        }

        private string m_Value = string.Empty;
        private int m_FromBarCode;
        private BarcodeTypeFlags _barcodeType = 0;

        /// <summary>
        /// Only code in this assembly can build a filled-in result; the arguments are stored
        /// unchecked, so value may be null.
        /// </summary>
        internal BarCodeResult(int fromBarCode, string value, BarcodeTypeFlags type)
        {
            m_FromBarCode = fromBarCode;
            m_Value = value;
            _barcodeType = type;

        }

        public BarCodeResult() { }

        #region ISerialize Members

        /// <summary>
        /// Deserialize receives the stored version and compares it against 2 to decide whether a
        /// "Type" entry is present.
        /// </summary>
        public int ClassVersion
        {
            get { return 2; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("FromBarCode", m_FromBarCode);
            serializer.Write("Value", m_Value);
            serializer.Write("Type", _barcodeType);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_FromBarCode = deserializer.Read<int>("FromBarCode");
            m_Value = deserializer.Read<String>("Value");
            // Data stored at version 1 has no "Type" entry, so the flags keep their default of 0.
            if (classVersion >= 2) // Type
            {
                _barcodeType = deserializer.Read<BarcodeTypeFlags>("Type");
            }
        }

        #endregion
    }
}
