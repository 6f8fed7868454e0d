using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Storage;

namespace WelraNia.UI.Common.Utilities
{
    /// <summary>
    /// Details of the file supported.
    /// </summary>
    public class FileTypeInformation : ISerialize
    {
        /// <summary>
        /// Variable of CompressionFormat.
        /// </summary>
        private CompressionFormat m_CompressionFormat;

        /// <summary>
        /// Member variable of IsMultiPage.
        /// </summary>
        private bool m_IsMultiPage;

        /// <summary>
        /// Variable of FileType.
        /// </summary>
        private OutputType m_FileType = OutputType.eUNKNOWN;

        /// <summary>
        /// Initializes a new instance of the FileTypeInformation class.
        /// </summary>
        public FileTypeInformation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the FileTypeInformation class.
        /// </summary>
        /// <param name="fileType"> Type of file.</param>
        /// <param name="compressionFormat">File compression.</param>
        /// <param name="isMultiPage">Flag indicating whether multipage is allowed or not.</param>
        public FileTypeInformation(OutputType fileType, CompressionFormat compressionFormat, bool isMultiPage)
        {
            m_FileType = fileType;
            m_CompressionFormat = compressionFormat;
            m_IsMultiPage = isMultiPage;
        }

        /// <summary>
        /// Gets version number.
        /// </summary>
        public int ClassVersion
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Implementation of ISerilize deserialize
        /// </summary>
        /// <param name="deserializer">Deserializer for serialization.</param>
        /// <param name="classVersion">Version to deserialize.</param>
        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_FileType = deserializer.Read<OutputType>("FileType");
            m_CompressionFormat = deserializer.Read<CompressionFormat>("CompressionFormat");
            m_IsMultiPage = deserializer.Read<bool>("IsMultiPage");
        }

        /// <summary>
        /// Gets or sets file format.
        /// </summary>
        public CompressionFormat CompressionFormat
        {
            get
            {
                return m_CompressionFormat;
            }

            set
            {
                m_CompressionFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets file type.
        /// </summary>
        public OutputType FileType
        {
            get
            {
                return m_FileType;
            }

            set
            {
                m_FileType = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether multipage is allowed or not.
        /// </summary>
        public bool IsMultiPage
        {
            get
            {
                return m_IsMultiPage;
            }

            set
            {
                m_IsMultiPage = value;
            }
        }

        /// <summary>
        /// Implementation of ISerilize Serialize
        /// </summary>
        /// <param name="serializer">Serializer for serialization.</param>
        public void Serialize(Serializer serializer)
        {
            serializer.Write("FileType", m_FileType);
            serializer.Write("CompressionFormat", m_CompressionFormat);
            serializer.Write("IsMultiPage", m_IsMultiPage);
        }
    }
}
