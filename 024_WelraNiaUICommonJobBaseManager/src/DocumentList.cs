namespace WelraNia.UI.Common.JobBaseManager
{
    using System.Collections.Generic;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// This class holds all the <see cref="DocumentBase"/> objects in a collection.
    /// </summary>
    /// <remarks>This is used for saving and loading the thumbnails and other properties of the documents.</remarks>
    public class DocumentList : ISerialize
    {
        //Handle to documents
        private List<DocumentBase> m_Documents;

        /// <summary>
        /// Gets the list of documents.
        /// </summary>
        public List<DocumentBase> Documents
        {
            get { return m_Documents; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DocumentList()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="documents">A list of documents this document list should be initialized with</param>
        public DocumentList(List<DocumentBase> documents)
        {
            m_Documents = documents;
        }

        # region ISerializable Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.WriteList("Documents", m_Documents);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_Documents = deserializer.ReadList<DocumentBase>("Documents") ?? new List<DocumentBase>();
        }

        # endregion
    }
}
