using System;
using System.Collections.Generic;
using System.Linq;

using WelraNia.UI.Common.JobBaseManager.Exceptions;
using Galtarix.Eclipse.Toolkit;
using WelraNia.UI.Common.JobBaseManager.Events;

namespace WelraNia.UI.Common.JobBaseManager
{
    /// <summary>
    /// Provides the methods and properties used to access a batch from different views.
    /// </summary>
    public class BatchBase
    {
        #region Members

        #region public events
        /// <summary>
        /// Occurs when the pages has been selected.
        /// </summary>
        public event EventHandler<PagesSelectedEventArgs> PagesSelected;

        /// <summary>
        /// Occurs when the pages has been unselected.
        /// </summary>
        public event EventHandler<PagesUnselectedEventArgs> PagesUnselected;

        /// <summary>
        /// Occurs when the documents has been selected.
        /// </summary>
        public event EventHandler<DocumentsSelectedEventArgs> DocumentsSelected;

        /// <summary>
        /// Occurs when the documents has been unselected.
        /// </summary>
        public event EventHandler<DocumentsUnselectedEventArgs> DocumentsUnselected;

        /// <summary>
        /// Occurs when the pages has been deleted.
        /// </summary>
        public event EventHandler<PagesDeletedEventArgs> PagesDeleted;

        /// <summary>
        /// Occurs when the documents has been deleted.
        /// </summary>
        public event EventHandler<DocumentsDeletedEventArgs> DocumentsDeleted;

        /// <summary>
        /// Occurs when some pages has been marked.
        /// </summary>
        public event EventHandler<PagesInBatchMarkedEventArgs> PagesMarked;

        /// <summary>
        /// Occurs when some pages has been unmarked.
        /// </summary>
        public event EventHandler<PagesInBatchUnmarkedEventArgs> PagesUnmarked;

        /// <summary> 
        /// Occurs when some documents has been marked. 
        /// </summary>
        public event EventHandler<DocumentsMarkedEventArgs> DocumentsMarked;

        /// <summary>
        /// Occurs when some documents has been unmarked.
        /// </summary>
        public event EventHandler<DocumentsUnmarkedEventArgs> DocumentsUnmarked;

        /// <summary> 
        /// Occurs when a page has been created. 
        /// </summary>
        public event EventHandler<PageCreatedEventArgs> PageCreated;

        /// <summary> 
        /// Occurs when a document has been created. 
        /// </summary>
        public event EventHandler<DocumentCreatedEventArgs> DocumentCreated;

        /// <summary>
        /// Occurs when the pages in a batch changed.
        /// </summary>
        public event EventHandler<PagesListInBatchChangedEventArgs> PagesListChanged;

        /// <summary>
        /// Occurs when the documents in a batch changed.
        /// </summary>
        public event EventHandler<DocumentsListChangedEventArgs> DocumentsListChanged;

        /// <summary>
        /// Occurs when the side of the current page changed.
        /// </summary>
        public event EventHandler<SideChangedEventArgs> SideChanged;

        /// <summary> 
        /// Occurs when the current document in batch has changed. 
        /// </summary>
        public event EventHandler<CurrentDocumentChangedEventArgs> CurrentDocumentChanged;

        /// <summary> 
        /// Occurs when batch changed. 
        /// </summary>
        public event EventHandler<BatchChangedEventArgs> BatchChanged;
        #endregion

        #region public properties

        #region IVRSBatch
        /// <summary>
        /// Gets and sets the batch name.
        /// </summary>
        public string Name
        {
            get
            {
                return this.m_Name;
            }
            set
            {
                this.m_Name = value;
            }
        }

        /// <summary>
        /// Gets and sets the batch path.
        /// </summary>
        public virtual string BatchPath
        {
            get
            {
                return this.m_BatchPath;
            }
            set
            {
                this.m_BatchPath = value;
            }
        }

        /// <summary>
        /// Gets and sets the job that contains the batch.
        /// </summary>
        public virtual JobBase OfJob
        {
            get
            {
                return this.m_OfJob;
            }
            set
            {
                this.m_OfJob = value;
            }
        }

        /// <summary>
        /// Gets and sets the date and time when the batch has been created or was last opened.
        /// </summary>
        public DateTime CreationDateTime
        {
            get
            {
                return this.m_CreationDateTime;
            }
            set
            {
                this.m_CreationDateTime = value;
            }
        }

        /// <summary>
        /// Gets and sets the current document.
        /// </summary>
        public virtual DocumentBase CurrentDocument
        {
            get
            {
                return m_CurrentDocument;
            }
            set
            {
                this.m_CurrentDocument = value;
            }
        }

        /// <summary>
        /// Gets and sets the name of the current document.
        /// </summary>
        public virtual string CurrentDocumentName
        {
            get
            {
                return this.m_CurrentDocumentName;
            }
            set
            {
                this.m_CurrentDocumentName = value;
            }
        }

        /// <summary>
        /// Gets and sets list of the documents in the batch.
        /// </summary>
        public virtual List<DocumentBase> Documents
        {
            get
            {
                return this.m_Documents;
            }
            set
            {
                this.m_Documents = value;
            }
        }        
        #endregion

        /// <summary>
        /// Gets and sets the documents count.
        /// </summary>
        public int DocumentCount
        {
            get{ return m_Documents.Count; }
            set{ m_DocumentCount = value;}
        }

        /// <summary>
        /// Gets and sets the count of the selected documents.
        /// </summary>
        public int SelectedDocumentCount
        {
            get{ return m_SelectedDocumentCount; }
            set{ m_SelectedDocumentCount = value; }
        }

        /// <summary>
        /// Gets and sets the count of the selected pages.
        /// </summary>
        public int SelectedPageCount
        {
            get{ return m_SelectedPageCount; }
            set{ m_SelectedPageCount = value; }
        }

        /// <summary>
        /// Gets the names of all documents in the batch.
        /// </summary>
        public List<string> DocumentNames
        {
            get
            {
                List<string> names = new List<string>();
                foreach (DocumentBase doc in this.Documents)
                {
                    names.Add(doc.Name);
                }
                return names;
            }
        }

        /// <summary>
        /// Gets the page numbers of all pages in the batch.
        /// </summary>
        public Dictionary<string,List<int>> PageNumbers
        {
            get
            {
                Dictionary<string, List<int>> pages = new Dictionary<string,List<int>>();
                foreach (DocumentBase doc in this.Documents)
                {
                    pages.Add(doc.Name,doc.PageNumbers);
                }
                return pages;
            }
        }

        /// <summary>
        /// Gets the all documents with all pages in the batch.
        /// </summary>
        public Dictionary<string,List<PageBase>> Pages
        {
            get
            {
                Dictionary<string, List<PageBase>> docPages = new Dictionary<string, List<PageBase>>();
                foreach (DocumentBase doc in this.Documents)
                {
                    docPages.Add(doc.Name,doc.Pages);
                }
                return docPages;
            }
        }
        #endregion

        #region fields
        // batch name
        string m_Name = string.Empty;
        // batch path
        string m_BatchPath = string.Empty;
        // job
        private JobBase m_OfJob = null;
        // documents
        List<DocumentBase> m_Documents = new List<DocumentBase>();
        // name of curent document
        DocumentBase m_CurrentDocument = null;
        string m_CurrentDocumentName = string.Empty;
        // creation date time
        DateTime m_CreationDateTime = DateTime.MinValue;
        // documents count
        private int m_DocumentCount = 0;
        // number of selected documents
        private int m_SelectedDocumentCount = 0;
        // number of selected pages
        private int m_SelectedPageCount = 0;

        #endregion
        #endregion

        #region events

        /// <summary>
        /// Raises the PagesSelected event.
        /// </summary>
        protected virtual void OnPagesSelected(PagesSelectedEventArgs e) 
        {
            if (PagesSelected != null)
                PagesSelected(this, e);
        }

        /// <summary>
        /// Raises the PagesUnselected event.
        /// </summary>
        protected virtual void OnPagesUnselected(PagesUnselectedEventArgs e) 
        {
            if (PagesUnselected != null)
                PagesUnselected(this, e);
        }

        /// <summary>
        /// Raises the DocumentsSelected event.
        /// </summary>
        protected virtual void OnDocumentsSelected(DocumentsSelectedEventArgs e) 
        {
            if (DocumentsSelected != null)
                DocumentsSelected(this, e);
        }

        /// <summary>
        /// Raises the DocumentsUnselected event.
        /// </summary>
        protected virtual void OnDocumentsUnselected(DocumentsUnselectedEventArgs e) 
        {
            if (DocumentsUnselected != null)
                DocumentsUnselected(this, e);
        }

        /// <summary>
        /// Raises the PagesDeleted event.
        /// </summary>
        protected virtual void OnPagesDeleted(PagesDeletedEventArgs e) 
        {
            if (PagesDeleted != null)
                PagesDeleted(this, e);
        }

        /// <summary>
        /// Raises the DocumentsDeleted event.
        /// </summary>
        protected virtual void OnDocumentsDeleted(DocumentsDeletedEventArgs e) 
        {
            if (DocumentsDeleted != null)
                DocumentsDeleted(this, e);
        }

        /// <summary>
        /// Raises the PageCreated event.
        /// </summary>
        protected virtual void OnPageCreated(PageCreatedEventArgs e) 
        {
            if (PageCreated != null)
                PageCreated(this, e);
        }

        /// <summary>
        /// Raises the DocumentCreated event.
        /// </summary>
        protected virtual void OnDocumentCreated(DocumentCreatedEventArgs e) 
        {
            if (DocumentCreated != null)
                DocumentCreated(this, e);
        }

        /// <summary>
        /// Raises the PagesListChanged event.
        /// </summary>
        protected virtual void OnPagesListChanged(PagesListInBatchChangedEventArgs e) 
        {
            if (PagesListChanged != null)
                PagesListChanged(this, e);
        }

        /// <summary>
        /// Raises the DocumentsListChanged event.
        /// </summary>
        protected virtual void OnDocumentsListChanged(DocumentsListChangedEventArgs e) 
        {
            if (DocumentsListChanged != null)
                DocumentsListChanged(this, e);
        }

        /// <summary>
        /// Raises the SideChanged event.
        /// </summary>
        protected virtual void OnSideChanged(SideChangedEventArgs e) 
        {
            if (SideChanged != null)
                SideChanged(this, e);
        }

        /// <summary>
        /// Raises the PagesMarked event.
        /// </summary>
        protected virtual void OnPagesMarked(PagesInBatchMarkedEventArgs e) 
        {
            if (PagesMarked != null)
                PagesMarked(this, e);
        }

        /// <summary>
        /// Raises the PagesUnmarked event.
        /// </summary>
        protected virtual void OnPagesUnmarked(PagesInBatchUnmarkedEventArgs e) 
        {
            if (PagesUnmarked != null)
                PagesUnmarked(this, e);
        }

        /// <summary>
        /// Raises the DocumentsMarked event.
        /// </summary>
        protected virtual void OnDocumentsMarked(DocumentsMarkedEventArgs e) 
        {
            if (DocumentsMarked != null)
                DocumentsMarked(this, e);
        }

        /// <summary>
        /// Raises the DocumentsUnmarked event.
        /// </summary>
        protected virtual void OnDocumentsUnmarked(DocumentsUnmarkedEventArgs e) 
        {
            if (DocumentsUnmarked != null)
                DocumentsUnmarked(this, e);
        }

        /// <summary>
        /// Raises the CurrentDocumentChanged event.
        /// </summary>
        protected virtual void OnCurrentDocumentChanged(CurrentDocumentChangedEventArgs e)
        {
            if (CurrentDocumentChanged != null)
                CurrentDocumentChanged(this, e);
        }

        private void OnBatchChanged(BatchChangedEventArgs e)
        {
            if (BatchChanged != null)
                BatchChanged(this, e);
        }       
        #endregion

        #region constructor and destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchBase"/> class.
        /// </summary>
        public BatchBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchBase"/> class other than specified batch name.
        /// </summary>
        /// <param name="storedBatchPath"> Batch path to open.</param>
        /// <param name="batchName"> Batch name to open.</param>
        public BatchBase(string storedBatchPath, string batchName)
        {
            m_BatchPath = storedBatchPath;
            m_Name = batchName;
            m_CreationDateTime = System.DateTime.Now;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchBase"/> class other than the job, batch path and name of the batch.
        /// </summary>
        /// <param name="ofJob"> The instance of the Job.</param>
        /// <param name="batchPath"> The path of batch. </param>
        /// <param name="batchName">Name of the batch.</param>
        public BatchBase(JobBase ofJob, string batchPath, string batchName)
        {
            this.m_OfJob = ofJob;
            this.m_BatchPath = batchPath;
            this.m_Name = batchName;
            this.m_CreationDateTime = System.DateTime.Now; 
        }

        /// <summary>
        /// Deconstructor for BatchBase.
        /// </summary>
        ~BatchBase()
        {
        }
        #endregion		

        #region public methods

        /// <summary>
        /// Sets a document as a current or active document of the batch.
        /// </summary>
        /// <param name="documentName"> Name of the document to be set as the current document.</param>
        /// <exception cref="DocumentNotFoundException"> Thrown when the document with the specified index is not found.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        public void SetCurrentDocument(string documentName)
        {
            DocumentBase doc = this.GetDocument(documentName);

            if (doc == null)
            {
                throw new DocumentNotFoundException(documentName);
            }

            string oldName = (this.CurrentDocument != null) ? this.CurrentDocument.Name : null;
            this.CurrentDocumentName = doc.Name;
            this.CurrentDocument = doc;			

            if (oldName != this.CurrentDocument.Name)
            {
                OnCurrentDocumentChanged(new CurrentDocumentChangedEventArgs(oldName, this.CurrentDocument.Name));
                OnBatchChanged(new BatchChangedEventArgs(this.Name));
            }	
        }

        /// <summary>
        /// Creates a document at the end of the batch.
        /// </summary>
        /// <param name="document">Document to add.</param>
        /// <exception cref="StorageException">Thrown when a problem with storage occurs.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        public virtual DocumentBase AddDocument(DocumentBase document)
        {
            this.m_Documents.Add(document);
            return document;
        }

        /// <summary>
        /// Returns true if the specified document name is exists in the batch.
        /// </summary>
        /// <param name="documentName"> The name of a document .</param>
        /// <returns> Returns Boolean type.</returns>
        public virtual bool Contains(string documentName)
        {
            return this.m_Documents.Contains(GetDocument(documentName));
        }

        /// <summary>
        /// Returns true if the specified document is in the batch.
        /// </summary>
        /// <param name="document"> The object of the document.</param>
        /// <returns> Returns Boolean type.</returns>
        public virtual bool Contains(DocumentBase document)
        {
            return this.m_Documents.Contains(document);
        }

        /// <summary>
        /// Returns DocumentBase object that equals to the specified name
        /// </summary>
        /// <param name="documentName">Document name</param>
        /// <returns> Returns document object type.</returns>
        public virtual DocumentBase GetDocument(string documentName)
        {
            foreach (DocumentBase document in this.m_Documents)
            {
                if (document.Name == documentName)
                {
                    return document;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns index of the first document in batch, which name equals to the specified name.
        /// </summary>
        /// <param name="documentName">Document name</param>
        /// <returns>Document index.</returns>
        public virtual int GetDocumentIndex(string documentName)
        {
            int index = m_Documents.Count - 1;
            for (;index >= 0; index--)
            {
                if (this.m_Documents[index].Name == documentName)
                {
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// Returns document object with the specified index.
        /// </summary>
        /// <param name="documentIndex"> Index of the page to get.</param>
        /// <returns> Returns document object type.</returns>
        public virtual DocumentBase GetDocumentByIndex(int documentIndex)
        {
            if ((0 <= documentIndex) && (documentIndex < m_Documents.Count))
            {
                return m_Documents[documentIndex];
            }

            return null;
        }


        /// <summary>
        /// Closes the batch. Saves changes by default.
        /// </summary>
        public virtual void Close()
        {
            this.Close(true);
        }

        /// <summary>
        /// Closes the batch with specified changes.
        /// </summary>
        /// <param name="saveChanges"> Specifies whether the changes made to the batch will save or discard when closed.</param>
        /// <exception cref="InvalidBatchException">Thrown when the batch specified is invalid.</exception>
        /// <exception cref="StorageException">Thrown when a problem with storage occurs.</exception>
        public virtual void Close(bool saveChanges)
        {
        }

        
        /// <summary>
        /// Update information about the batch in storage.
        /// </summary>
        /// <exception cref="StorageException">Thrown when a problem with storage occurs.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        public virtual void Save()
        {
            this.Save(false);
        }


        /// <summary>
        /// Saves the batch. It is associated with the job which is necessary from storage perspective.
        /// There are defects in storage implementation that makes it necessary to have this method.
        /// </summary>
        /// <param name="atCreation">Informs whether the method is invoked in CreateBatch occasion.</param>
        public virtual void Save(bool atCreation)
        {
        }
        

        /// <summary>
        /// Renames the batch.
        /// </summary>
        /// <param name="newName">The new batch name.</param>
        public virtual void Rename(string newName)
        {
        }


        /// <summary>
        /// Deletes the batch.
        /// </summary>
        public virtual void Delete()
        {
        }

        /// <summary>
        /// Try to restore a batch.
        /// </summary>
        public virtual void TryRestore()
        {
        }

        /// <summary>
        /// Selects the documents with the specified document names.
        /// </summary>
        /// <param name="documentIDs"> Names of the documents to select. </param>
        /// <exception cref="DocumentNotFoundException"> Thrown when the document with the specified index is not found.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        public void SelectDocuments(List<string> documentIDs)
        {
            foreach (string id in documentIDs)
            {
                if (GetDocument(id) == null)
                    throw new DocumentNotFoundException(id);
            }

            if (SelectDocuments(documentIDs, true) > 0)
            {
                OnDocumentsSelected(new DocumentsSelectedEventArgs(documentIDs));
                OnBatchChanged(new BatchChangedEventArgs(this.Name));
            }
        }

        /// <summary>
        /// Unselects the documents with the specified document names.
        /// </summary>
        /// <param name="documentIDs"> Names of the documents to unselect. </param>
        /// <exception cref="DocumentNotFoundException"> Thrown when the document with the specified index is not found.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        /// <exception cref="StorageException">Thrown when a problem with storage occurs. </exception>
        public void UnselectDocuments(List<string> documentIDs)
        {
            foreach (string id in documentIDs)
            {
                if (GetDocument(id) == null)
                    throw new DocumentNotFoundException(id);
            }

            if (SelectDocuments(documentIDs, false) > 0)
            {
                OnDocumentsUnselected(new DocumentsUnselectedEventArgs(documentIDs));
                OnBatchChanged(new BatchChangedEventArgs(this.Name));
            }
        }

        /// <summary>
        /// Selects the pages with the specified page IDs.
        /// </summary>
        /// <param name="pageIDs"> IDs of the pages to select. </param>
        /// <exception cref="DocumentNotFoundException"> Thrown when the document with the specified index is not found.</exception>
        /// <exception cref="PageNotFoundException"> Thrown when the page with the specified index is not found.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        public void SelectPages(Dictionary<string, List<int>> pageIDs)
        {
            int count = 0;
            foreach (string docId in pageIDs.Keys)
            {
                DocumentBase doc = GetDocument(docId);
                if (doc == null)
                    throw new DocumentNotFoundException(docId);

                foreach (int pageId in pageIDs[docId])
                {
                    if (doc.GetPage(pageId) == null)
                        throw new PageNotFoundException(doc.Name, pageId);
                    count++;
                }
            }

            foreach (string docId in pageIDs.Keys)
            {
                GetDocument(docId).SelectPages(pageIDs[docId]);
            }

            if (count > 0)
            {
                OnPagesSelected(new PagesSelectedEventArgs(pageIDs));
                OnBatchChanged(new BatchChangedEventArgs(this.Name));
            }
        }

        /// <summary>
        /// Unselects the pages with the specified page numbers.
        /// </summary>
        /// <param name="pageIDs"> IDs of the pages to unselect. </param>
        /// <exception cref="DocumentNotFoundException"> Thrown when the document with the specified index is not found.</exception>
        /// <exception cref="PageNotFoundException"> Thrown when the page with the specified index is not found.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        public void UnselectPages(Dictionary<string, List<int>> pageIDs)
        {
            int count = 0;
            foreach (string docId in pageIDs.Keys)
            {
                DocumentBase doc = GetDocument(docId);
                if (doc == null)
                    throw new DocumentNotFoundException(docId);

                foreach (int pageId in pageIDs[docId])
                {
                    if (doc.GetPage(pageId) == null)
                        throw new PageNotFoundException(doc.Name, pageId);
                    count++;
                }
            }

            foreach (string docId in pageIDs.Keys)
            {
                GetDocument(docId).UnselectPages(pageIDs[docId]);
            }

            if (count > 0)
            {
                OnPagesUnselected(new PagesUnselectedEventArgs(pageIDs));
                OnBatchChanged(new BatchChangedEventArgs(this.Name));
            }
        }

        /// <summary>
        /// Selects/unselects documents with the provided names into/from this batch. 
        /// </summary>
        /// <param name="docNames"> List of names of the documents to select/unselect. </param>
        /// <param name="select"> Select if true, unselect if false. </param>
        private int SelectDocuments(List<string> docNames, bool select)
        {
            int count = 0;
            foreach (string name in docNames)
            {
                DocumentBase doc = GetDocument(name);
                if ((doc != null) && (doc.Selected ^ select))
                {
                    doc.Selected = select;
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Deletes the pages from a document.
        /// </summary>
        /// <param name="pageIDs"> IDs of the pages to delete. </param>
        /// <exception cref="DocumentNotFoundException"> Thrown when the document with the specified index is not found.</exception>
        /// <exception cref="PageNotFoundException"> Thrown when the page with the specified index is not found.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        /// <exception cref="StorageException">Thrown when a problem with storage occurs. </exception>
        public void DeletePages(Dictionary<string, List<int>> pageIDs)
        {
            int count = 0;
            foreach (string docId in pageIDs.Keys)
            {
                DocumentBase doc = GetDocument(docId);
                if (doc == null)
                    throw new DocumentNotFoundException(docId);

                foreach (int pageId in pageIDs[docId])
                {
                    if (doc.GetPage(pageId) == null)
                        throw new PageNotFoundException(doc.Name, pageId);
                    count++;
                }
            }

            if (0 < count)
            {
                foreach (string docId in pageIDs.Keys)
                {
                    GetDocument(docId).DeletePages(pageIDs[docId]);
                }

                MarkDocuments(this.DocumentNames, false);
                MarkPages(this.PageNumbers, false);

                OnDocumentsUnmarked(new DocumentsUnmarkedEventArgs(this.DocumentNames));
                OnPagesUnmarked(new PagesInBatchUnmarkedEventArgs(this.PageNumbers));
                OnPagesDeleted(new PagesDeletedEventArgs(pageIDs));
                OnPagesListChanged(new PagesListInBatchChangedEventArgs(this.Pages));
                OnBatchChanged(new BatchChangedEventArgs(this.Name));

            }
        }

        /// <summary>
        /// Deletes pages to the end of the document.
        /// </summary>
        /// <param name="documentID"> Document ID. </param>
        /// <param name="fromPageNumber"> Starting page. </param>
        /// <exception cref="DocumentNotFoundException"> Thrown when the document with the specified index is not found.</exception>
        /// <exception cref="PageNotFoundException"> Thrown when the page with the specified index is not found.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        /// <exception cref="StorageException">Thrown when a problem with storage occurs. </exception>
        public void DeleteToEnd(string documentID, int fromPageNumber)
        {
            DocumentBase doc = GetDocument(documentID);
            if (doc == null)
                throw new DocumentNotFoundException(documentID);

            List<PageBase> toDelete = doc.DeleteToEnd(fromPageNumber);
            Dictionary<string, List<int>> pageIDs = new Dictionary<string, List<int>>();
            pageIDs.Add(documentID, new List<int>());
                
            foreach(PageBase page in toDelete)
            {
                pageIDs[documentID].Add(page.Number);
            }
            if (0 < toDelete.Count)
            {
                this.MarkDocuments(this.DocumentNames, false);
                this.MarkPages(this.PageNumbers, false);

                OnDocumentsUnmarked(new DocumentsUnmarkedEventArgs(this.DocumentNames));
                OnPagesUnmarked(new PagesInBatchUnmarkedEventArgs(this.PageNumbers));
                OnPagesDeleted(new PagesDeletedEventArgs(pageIDs));
                OnPagesListChanged(new PagesListInBatchChangedEventArgs(this.Pages));
                OnBatchChanged(new BatchChangedEventArgs(this.Name));
            }
        }

        /// <summary>
        /// Deletes the document from batch
        /// </summary>
        /// <param name="documentIDs">List of the names of the documents to delete. </param>
        /// <exception cref="DocumentNotFoundException"> Thrown when the document with the specified index is not found.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        /// <exception cref="StorageException">Thrown when a problem with storage occurs. </exception>
        public void DeleteDocuments(List<string> documentIDs)
        {
            foreach (string docId in documentIDs)
            {
                if (GetDocument(docId) == null)
                    throw new DocumentNotFoundException(docId);
            }

            if (0 < documentIDs.Count)
            {
                foreach (string docId in documentIDs)
                {
                    if (GetDocument(docId) == null)
                        throw new DocumentNotFoundException(docId);
                }

                List<DocumentBase> deleted = Delete(documentIDs, false);                
                if (0 < deleted.Count)
                {
                    this.MarkDocuments(this.DocumentNames, false);
                    this.MarkPages(this.PageNumbers, false);

                    OnDocumentsUnmarked(new DocumentsUnmarkedEventArgs(this.DocumentNames));
                    OnPagesUnmarked(new PagesInBatchUnmarkedEventArgs(this.PageNumbers));
                    OnDocumentsDeleted(new DocumentsDeletedEventArgs(documentIDs));
                    OnPagesListChanged(new PagesListInBatchChangedEventArgs(this.Pages));    
                    OnDocumentsListChanged(new DocumentsListChangedEventArgs(this.DocumentNames));
                    OnBatchChanged(new BatchChangedEventArgs(this.Name));
                }
            }
        }

        /// <summary>
        /// Does the job of deleting the documents list.
        /// </summary>
        /// <param name="docNames"> List of the names of the documents to delete. </param>
        /// <param name="isMoved">Use false when deleting the second source document after merging and true when deleting the third source document after merging.</param>
        /// <returns> Returns a list of deleted document. </returns>
        private List<DocumentBase> Delete(List<string> docNames, bool isMoved)
        {
            List<DocumentBase> deletedDocs = new List<DocumentBase>();
            foreach (string name in docNames)
            {
                int index = GetDocumentIndex(name);
                if (0 <= index)
                {
                    DocumentBase deletedDoc = Documents[index];
                    deletedDocs.Add(deletedDoc);
                }
            }
            for (int i = deletedDocs.Count - 1; 0 <= i; i--)
            {                
                if (!isMoved)
                {                    
                    deletedDocs[i].DeletePages(deletedDocs[i].PageNumbers);
                }
                Documents.Remove(deletedDocs[i]);
            }

            return deletedDocs;
        }

        /// <summary>
        /// Marks the restored pages.
        /// </summary>
        /// <param name="pageIDs"> IDs of the pages to mark. </param>
        /// <param name="isMarked"> True if mark is expected to be set on the pages, false otherwise. </param>
        /// <returns> Number of true-to-false and false-to-true mark switches. </returns>
        private int MarkPages(Dictionary<string, List<int>> pageIDs, bool isMarked)
        {
            int count = 0;
            foreach (string docId in pageIDs.Keys)
            {
                DocumentBase doc = GetDocument(docId);

                count += doc.MarkPages(pageIDs[docId], isMarked);
            }

            return count;
        }

        /// <summary>
        /// Marks the restored documents.
        /// </summary>
        /// <param name="documentIDs"> Names of the documents to mark. </param>
        /// <param name="isMarked"> True if mark is expected to be set on the pages, false otherwise. </param>
        /// <returns> Number of true-to-false and false-to-true mark switches. </returns>
        internal int MarkDocuments(List<string> documentIDs, bool isMarked)
        {
            int count = 0;
            foreach (string docId in documentIDs)
            {
                DocumentBase doc = GetDocument(docId);

                if (doc.Marked != isMarked)
                {
                    doc.Marked = isMarked;
                    count++;
                }
            }
            return count;
        }
        
        /// <summary>
        /// Merge all selected documents in the specified destination document.
        /// </summary>
        /// <param name="destDocumentID"> The document number to be merged. </param>
        /// <exception cref="ArgumentNullException"> Thrown when the list of document names is null.</exception>
        /// <exception cref="DocumentNotFoundException"> Thrown when the document with the specified index is not found.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        /// <exception cref="StorageException">Thrown when a problem with storage occurs. </exception>
        public void MergeDocuments(List<string> documentIDs, string destDocumentID)
        {
            if ((documentIDs.Count == 0) || ((documentIDs.Count == 1) && (documentIDs[0] == destDocumentID)))
                return;

            foreach (string docId in documentIDs)
            {
                if (GetDocument(docId) == null)
                    throw new DocumentNotFoundException(docId);
            }

            if (GetDocument(destDocumentID) == null)
                throw new DocumentNotFoundException(destDocumentID);
            
            Merge(documentIDs, destDocumentID);

            this.MarkDocuments(this.DocumentNames, false);
            this.MarkPages(this.PageNumbers, false);

            OnDocumentsUnmarked(new DocumentsUnmarkedEventArgs(this.DocumentNames));
            OnPagesUnmarked(new PagesInBatchUnmarkedEventArgs(this.PageNumbers));
            OnDocumentsListChanged(new DocumentsListChangedEventArgs(this.DocumentNames));
            OnBatchChanged(new BatchChangedEventArgs(this.Name));
        }

        /// <summary>
        /// Does the job of merging all selected documents in the specified destination document.
        /// </summary>
        /// <param name="docNumbers"> The document number to be merged. </param>
        /// <param name="dest"> Destination Document Number. </param>
        private void Merge(List<string> docNumbers, string dest)
        {
            // move all the selected documents to the destination document.       
            // start by creating a list of the docs to be moved. they'll be deleted from the batch afterwards.
            List<DocumentBase> docs = new List<DocumentBase>();
            foreach (string s in docNumbers)
            {
                DocumentBase doc = GetDocument(s);
                docs.Add(doc);
            }
            
            // Move the documents
            MergeFrom(docs, dest);

            List<string> toDelete = new List<string>(docNumbers);
            toDelete.Remove(dest);
            DeleteDocuments(toDelete);
        }

        /// <summary>
        /// Merges documents to a selected document.
        /// </summary>
        /// <param name="documents"> The list of documents to be moved from other documents. </param>
        /// <param name="destDocumentID"> Destination document ID. </param>
        internal void MergeFrom(List<DocumentBase> documents, string destDocumentID)
        {
            // create a map for all the documents being moved - dest document PLUS all src docs.
            Dictionary<string, List<PageBase>> allPageMaps = new Dictionary<string, List<PageBase>>();
            foreach (DocumentBase doc in documents)
            {
                allPageMaps.Add(doc.Name, doc.Pages);
            }
            
            DocumentBase destDoc = GetDocument(destDocumentID);
            if (!allPageMaps.ContainsKey(destDocumentID))
            {
                allPageMaps.Add(destDocumentID, destDoc.Pages);
            }
            
            // form one big list of pages to move from the batch
            List<PageBase> pages = new List<PageBase>();
            foreach (KeyValuePair<string, List<PageBase>> pair in allPageMaps)
            {
                pages.AddRange(pair.Value);
            }

            // delete all pages from the source documents
            foreach (DocumentBase source in documents)
            {
                source.Pages = new List<PageBase>();
            }
            
            // now move the pages to the specified doc
            destDoc.Pages = pages;

            foreach (PageBase page in destDoc.Pages)
            {
                page.OfDocument = destDoc;
            }

            destDoc.RenumberPages();
        }
        
        /// <summary>
        /// Splits a document into two different documents starting with the specified page.
        /// </summary>
        /// <param name="fromDocumentID"> Document ID from which the split to be done. </param>
        /// <param name="fromPageID"> Page ID from which the split to be done. </param>
        /// <param name="toNewDocumentID"> New document ID. </param>
        /// <exception cref="DocumentNotFoundException"> Thrown when the document with the specified index is not found.</exception>
        /// <exception cref="PageNotFoundException"> Thrown when the page with the specified index is not found.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        /// <exception cref="StorageException">Thrown when a problem with storage occurs. </exception>
        public void SplitDocument(string fromDocumentID, int fromPageID, string toNewDocumentID)
        {
            DocumentBase from = GetDocument(fromDocumentID);

            if (from == null)
                throw new DocumentNotFoundException(fromDocumentID);
            if (from.GetPage(fromPageID) == null)
                throw new PageNotFoundException(fromDocumentID, fromPageID);
            
            Split(fromDocumentID, fromPageID, toNewDocumentID);

            this.MarkDocuments(this.DocumentNames, false);
            this.MarkPages(this.PageNumbers, false);

            OnDocumentsUnmarked(new DocumentsUnmarkedEventArgs(this.DocumentNames));
            OnPagesUnmarked(new PagesInBatchUnmarkedEventArgs(this.PageNumbers));
            OnDocumentCreated(new DocumentCreatedEventArgs(toNewDocumentID));
            OnDocumentsListChanged(new DocumentsListChangedEventArgs(this.DocumentNames));
            OnBatchChanged(new BatchChangedEventArgs(this.Name));
        }

        /// <summary>
        /// Does the job of splitting a document into two different documents starting with the specified page.
        /// </summary>
        /// <param name="fromDocName"> The name of the document from which split to be done. </param>
        /// <param name="fromPageNumber"> The page number from which split to be done. </param>
        /// <param name="toNewDocName"> The name of the new document. </param>
        internal void Split(string fromDocName, int fromPageNumber, string toNewDocName)
        {
            int pgNumber = fromPageNumber;

            DocumentBase oldDoc = GetDocument(fromDocName);
            if (pgNumber > 1 && oldDoc.GetPage(pgNumber - 1).SheetNumber == oldDoc.GetPage(pgNumber).SheetNumber)
            {
                pgNumber--;
            }

            InsertDocumentAfter(toNewDocName, fromDocName);

            SortedList<string, int> pageMap = new SortedList<string, int>();
            pageMap.Add(fromDocName, pgNumber - 1);
            pageMap.Add(toNewDocName, oldDoc.PageCount - pgNumber + 1);
            
            //Get the Document Objects
            SortedList<string, DocumentBase> docs = new SortedList<string, DocumentBase>();
            docs.Add(fromDocName, oldDoc);
            docs.Add(toNewDocName, GetDocument(toNewDocName));

            SplitTo(pageMap, docs, toNewDocName);
        }

        /// <summary>
        /// Splits documents into a specified destination.
        /// </summary>
        /// <param name="pageMap"> The map for which the source documents pages has to be moved. </param>
        /// <param name="docs"> The source documents from which the pages from to be split. </param>
        /// <param name="toDocName"> The destination documents where the pages from to be split. </param>
        internal void SplitTo(SortedList<string, int> pageMap, SortedList<string, DocumentBase> docs, string toDocName)
        {
            DocumentBase to = GetDocument(toDocName);
            List<PageBase> pages = pageMap.Keys.OrderBy(k => GetDocumentIndex(k)).SelectMany(k => ((k == to.Name) ? to : docs[k]).Pages).ToList();

            int count = 0;
            foreach (KeyValuePair<string, int> pair in pageMap.OrderBy(p => GetDocumentIndex(p.Key)))
            {
                //Move all the page numbers from lastpages to index to the new document
                List<PageBase> toPages = pages.GetRange(count, pair.Value);
                count += pair.Value;

                DocumentBase destDoc = (pair.Key == to.Name) ? to : docs[pair.Key];
                destDoc.Pages = toPages;
                foreach (PageBase page in toPages)
                {
                    page.OfDocument = destDoc;
                }
                destDoc.RenumberPages();
            }
        }

        /// <summary>
        /// Inserts the document in the specified position. isInsertAfter true inserts document after specified document, else inserts document before specified document.
        /// </summary>
        /// <param name="insertedDocumentName"> Name of the document to be inserted. </param>
        /// <param name="basedDocumentName"> Name of the document before or after that the new document should be created. </param>
        /// <param name="isAfter"> If isInsertAfter true the document will create after, else before specified document. </param>
        /// <exception cref="DocumentNotFoundException"> Thrown when the document with the specified index is not found.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        /// <exception cref="StorageException">Thrown when a problem with storage occurs. </exception>
        public void InsertDocument(string insertedDocumentName, string basedDocumentName, bool isAfter)
        {
            if (GetDocument(basedDocumentName) == null)
                throw new DocumentNotFoundException(basedDocumentName);

            if (isAfter == true)
                InsertDocumentAfter(insertedDocumentName, basedDocumentName);
            else
                InsertDocumentBefore(insertedDocumentName, basedDocumentName);

            this.MarkDocuments(this.DocumentNames, false);
            this.MarkPages(this.PageNumbers, false);

            OnDocumentsUnmarked(new DocumentsUnmarkedEventArgs(this.DocumentNames));
            OnPagesUnmarked(new PagesInBatchUnmarkedEventArgs(this.PageNumbers));
            OnDocumentCreated(new DocumentCreatedEventArgs(insertedDocumentName));
            OnDocumentsListChanged(new DocumentsListChangedEventArgs(this.DocumentNames));
            OnBatchChanged(new BatchChangedEventArgs(this.Name));
        }

        /// <summary>
        /// Inserts the document after specified document.
        /// </summary>
        /// <param name="newDocName"> New document name to be inserted after specified document. </param>
        /// <param name="afterDocName"> Specified document name. </param>
        private DocumentBase InsertDocumentAfter(string newDocName, string afterDocName)
        {
            int insertIndex = GetDocumentIndex(afterDocName);
            DocumentBase doc = new DocumentBase(this, newDocName);
            Documents.Insert(insertIndex + 1, doc);
            return doc;
        }

        /// <summary>
        /// Inserts the document before specified document.
        /// </summary>
        /// <param name="newDocName"> New document name to be inserted before specified document. </param>
        /// <param name="beforeDocName"> Specified document name. </param>
        private DocumentBase InsertDocumentBefore(string newDocName, string beforeDocName)
        {
            int insertIndex = GetDocumentIndex(beforeDocName);
            DocumentBase doc = new DocumentBase(this, newDocName);
            Documents.Insert(insertIndex, doc);
            return doc;
        }
        
        /// <summary>
        /// Cut the specified pages and insert after the specified destination page.
        /// </summary>
        /// <param name="pages"> Page which should be cutted after the destination page. </param>
        /// <returns> The page which has been cutted. </returns>
        /// <exception cref="DocumentNotFoundException"> Thrown when the document with the specified index is not found.</exception>
        /// <exception cref="PageNotFoundException"> Thrown when the page with the specified index is not found.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        /// <exception cref="StorageException">Thrown when a problem with storage occurs. </exception>
        public Dictionary<string, List<PageBase>> CutPages(Dictionary<string, List<int>> pages)
        {
            Dictionary<string, List<PageBase>> copiedPages = new Dictionary<string, List<PageBase>>();
            int count = 0;
            foreach (string key in pages.Keys)
            {
                DocumentBase doc = GetDocument(key);
                if (doc == null)
                    throw new DocumentNotFoundException(key);

                foreach (int val in pages[key])
                {
                    if (doc.GetPage(val) == null)
                        throw new PageNotFoundException(doc.Name, val);
                    count++;
                }
            }

            if (0 < count)
            {
                copiedPages = CopyPagesinBatch(pages);

                this.MarkDocuments(this.DocumentNames, false);
                this.MarkPages(this.PageNumbers, false);
                this.MarkPages(pages, true);

                OnDocumentsUnmarked(new DocumentsUnmarkedEventArgs(this.DocumentNames));
                OnPagesUnmarked(new PagesInBatchUnmarkedEventArgs(this.PageNumbers));
                OnPagesMarked(new PagesInBatchMarkedEventArgs(pages));
                OnBatchChanged(new BatchChangedEventArgs(this.Name));
            }

            return copiedPages;
        }

        /// <summary>
        /// Copies the pages within the batch.
        /// </summary>
        /// <param name="pageIDs"> IDs of the pages to copy. </param>
        /// <returns> The list of the pages which copied. </returns>
        private Dictionary<string, List<PageBase>> CopyPagesinBatch(Dictionary<string, List<int>> pageIDs)
        {
            Dictionary<string, List<PageBase>> result = new Dictionary<string, List<PageBase>>();

            foreach (KeyValuePair<string, List<int>> key in pageIDs)
            {
                List<PageBase> copied = GetDocument(key.Key).CopyPages(key.Value);
                if (copied.Count > 0)
                {
                    result.Add(key.Key, copied);
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the documents within the batch.
        /// </summary>
        /// <param name="documentIDs"> List of document IDs to copy. </param>
        /// <param name="isCopied"> Value of where to copy in same batch or in a new batch. Value if True is copied within the same batch. </param>
        /// <returns> The list of the pages which copied. </returns>
        private List<DocumentBase> CopyDocuments(List<string> documentIDs, bool isCopied)
        {
            List<DocumentBase> result = new List<DocumentBase>();
            return result;
        }

        /// <summary>
        /// Copy the selected pages.
        /// </summary>
        /// <param name="pages"> The Pageholder holding the pages after which copy has been done. </param>
        /// <returns> The list of pages which has been copied. </returns>
        /// <exception cref="DocumentNotFoundException"> Thrown when the document with the specified index is not found.</exception>
        /// <exception cref="PageNotFoundException"> Thrown when the page with the specified index is not found.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        /// <exception cref="StorageException">Thrown when a problem with storage occurs. </exception>
        public Dictionary<string, List<PageBase>> CopyPages(Dictionary<string, List<int>> pages)
        {
            Dictionary<string, List<PageBase>> copiedPages = new Dictionary<string, List<PageBase>>();

            int count = 0;
            foreach (string key in pages.Keys)
            {
                DocumentBase doc = GetDocument(key);
                if (doc == null)
                    throw new DocumentNotFoundException(key);

                foreach (int val in pages[key])
                {
                    if (doc.GetPage(val) == null)
                        throw new PageNotFoundException(doc.Name, val);
                    count++;
                }
            }

            if (0 < count)
            {
                copiedPages = CopyPagesinBatch(pages);

                this.MarkDocuments(this.DocumentNames, false);
                this.MarkPages(this.PageNumbers, false);
                this.MarkPages(pages, true);

                OnDocumentsUnmarked(new DocumentsUnmarkedEventArgs(this.DocumentNames));
                OnPagesUnmarked(new PagesInBatchUnmarkedEventArgs(this.PageNumbers));
                OnBatchChanged(new BatchChangedEventArgs(this.Name));
            }

            return copiedPages;
        }

        /// <summary>
        /// Gets the list of copied documents from a batch. is a document is not in the batch returns empty list.
        /// </summary>
        /// <param name="documents"> The document after which copy has been done. </param>
        /// <returns> The list of pages which has been copied. </returns>
        /// <exception cref="DocumentNotFoundException"> Thrown when the document with the specified index is not found.</exception>
        /// <exception cref="PageNotFoundException"> Thrown when the page with the specified index is not found.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        /// <exception cref="StorageException">Thrown when a problem with storage occurs. </exception>
        public List<DocumentBase> CopyDocuments(List<string> documents)
        {
            List<DocumentBase> copiedDocuments = new List<DocumentBase>();

            foreach (string key in documents)
            {
                if (GetDocument(key) == null)
                    throw new DocumentNotFoundException(key);                    
            }            
            return copiedDocuments;
        }

        /// <summary>
        /// Paste to the specified destination page.
        /// </summary>
        /// <param name="pages"> The destination page.</param>
        /// <exception cref="DocumentNotFoundException"> Thrown when the document with the specified index is not found.</exception>
        /// <exception cref="PageNotFoundException"> Thrown when the page with the specified index is not found.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        /// <exception cref="StorageException">Thrown when a problem with storage occurs. </exception>
        public void Paste(List<PageBase> pages)
        {}

        /// <summary>
        /// Pastes all pages to the position after the specified page number.
        /// </summary>
        /// <param name="pageIDs">List of pages after which paste to be done.</param>
        /// <param name="insertionPoint"> Page number after which paste to be done. </param>
        /// <exception cref="DocumentNotFoundException"> Thrown when the document with the specified index is not found.</exception>
        /// <exception cref="PageNotFoundException"> Thrown when the page with the specified index is not found.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        /// <exception cref="StorageException">Thrown when a problem with storage occurs. </exception>
        public void Paste(List<int> pageIDs, int insertionPoint)
        {
            List<PageBase> pages = new List<PageBase>();
            foreach (int numb in pageIDs)
            {
            }

            Paste(pages, insertionPoint);
        }

        /// <summary>
        /// Pastes all pages to the position after the specified page number.
        /// </summary>
        /// <param name="pages">List of pages after which paste to be done.</param>
        /// <param name="afterPageID"> Page number after which paste to be done. </param>
        /// <exception cref="DocumentNotFoundException"> Thrown when the document with the specified index is not found.</exception>
        /// <exception cref="PageNotFoundException"> Thrown when the page with the specified index is not found.</exception>
        /// <exception cref="BatchIsLockedException"> Thrown when the batch has been locked.</exception>
        /// <exception cref="StorageException">Thrown when a problem with storage occurs. </exception>
        public void Paste(List<PageBase> pages, int afterPageID)
        {}

        #endregion

        #region Serialization Interface
        #region constants
        /// <summary>
        ///  valor que retorna la versión de la clase
        /// </summary>
        private const int VERSION = 1;
        #endregion
        /// <summary>
        /// Returns de version number of the serialization layout.
        /// </summary>
        public virtual int ClassVersion
        {
            get { return VERSION; }
        }

        /// <summary>
        /// Serializes the batch.
        /// </summary>
        /// <param name="serializer">The serializer object.</param>
        public virtual void Serialize(Serializer serializer)
        {
            serializer.Write("Name", this.Name);
            serializer.Write("BatchPath", this.BatchPath);
            serializer.Write("CreationDateTime", this.CreationDateTime);
            serializer.Write("CurrentDocumentNumber", this.CurrentDocumentName);            
            serializer.Write("DocumentCount", this.DocumentCount);
        }

        /// <summary>
        /// Deserializes the batch page.
        /// </summary>
        /// <param name="deserializer">The deserializer object.</param>
        /// <param name="classVersion">ClassVersion information used when serializing the object</param>
        public virtual void Deserialize(Deserializer deserializer, int classVersion)
        {
            this.Name = deserializer.Read<string>("Name");
            this.BatchPath = deserializer.Read<string>("BatchPath");
            this.CreationDateTime = deserializer.Read<DateTime>("CreationDateTime");
            this.CurrentDocumentName = deserializer.Read<string>("CurrentDocumentNumber");
            this.DocumentCount = deserializer.Read<int>("DocumentCount");
        }
        #endregion
    }
}
