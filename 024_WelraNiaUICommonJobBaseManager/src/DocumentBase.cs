using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Galtarix.Eclipse.Toolkit;
using WelraNia.UI.Common.JobBaseManager.Events;
using WelraNia.UI.Common.JobBaseManager.Exceptions;

namespace WelraNia.UI.Common.JobBaseManager
{
    /// <summary>
    /// DocumentBase class.
    /// </summary>
    public class DocumentBase : ISerialize
    {
        #region Fields

        private string m_Name = String.Empty;
        private List<PageBase> m_Pages = new List<PageBase>();
        private BatchBase m_OfBatch;
        private PageBase m_CurrentPage;
        private bool m_Selected;
        private DateTime m_CreationDateTime = DateTime.MinValue;
        private bool m_Marked;
        private int m_sheetNumber;

        #endregion

        #region Event handlers

        /// <summary>
        /// Event for the current page changed.
        /// </summary>
        public event EventHandler<CurrentPageChangedEventArgs> CurrentPageChanged;

        /// <summary>
        /// Event for pages selected.
        /// </summary>
        public event EventHandler<PagesSelectedEventArgs> PagesSelected;

        /// <summary>
        /// Event for pages unselected.
        /// </summary>
        public event EventHandler<PagesUnselectedEventArgs> PagesUnselected;

        /// <summary>
        /// Event for pages deleted.
        /// </summary>
        public event EventHandler<PagesDeletedEventArgs> PagesDeleted;

        /// <summary>
        /// Event for pages undeleted.
        /// </summary>
        public event EventHandler<PagesUndeletedEventArgs> PagesUndeleted;

        /// <summary>
        /// Event for pages marked.
        /// </summary>
        public event EventHandler<PagesMarkedEventArgs> PagesMarked;

        /// <summary>
        /// Event for pages unmarked.
        /// </summary>
        public event EventHandler<PagesUnmarkedEventArgs> PagesUnmarked;

        /// <summary>
        /// Event for pages created.
        /// </summary>
        public event EventHandler<PageCreatedEventArgs> PageCreated;

        /// <summary>
        /// Event for pages inserted.
        /// </summary>
        public event EventHandler<PagesInsertedEventArgs> PagesInserted;

        /// <summary>
        /// Event for the pages list has changed.
        /// </summary>
        public event EventHandler<PagesListChangedEventArgs> PagesListChanged;

        /// <summary>
        /// Event for the pages moved.
        /// </summary>
        public event EventHandler<PagesMovedEventArgs> PagesMoved;

        /// <summary>
        /// Event for the document changed.
        /// </summary>
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;

        /// <summary>
        /// Event for a document marked.
        /// </summary>
        public event EventHandler<EventArgs> DocumentMarked;

        /// <summary>
        /// Event for a document unmarked.
        /// </summary>
        public event EventHandler<EventArgs> DocumentUnmarked;

        /// <summary>
        /// Event fires when the order of the pages is swapped for the sheets.
        /// </summary>
        public event EventHandler<SideChangedEventArgs> SideChanged;

        #endregion

        #region Event methods

        /// <summary>
        /// Raises the CurrentPageChanged event.
        /// </summary>
        /// <param name="e">An object that contains the event data.</param>
        protected virtual void OnCurrentPageChanged(CurrentPageChangedEventArgs e)
        {
            if (CurrentPageChanged != null)
            {
                CurrentPageChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the PagesSelected event.
        /// </summary>
        /// <param name="e">An object that contains the event data.</param>
        protected virtual void OnPagesSelected(PagesSelectedEventArgs e)
        {
            if (PagesSelected != null)
            {
                PagesSelected(this, e);
            }
        }

        /// <summary>
        /// Raises the PagesUnselected event.
        /// </summary>
        /// <param name="e">An object that contains the event data.</param>
        protected virtual void OnPagesUnselected(PagesUnselectedEventArgs e)
        {
            if (PagesUnselected != null)
            {
                PagesUnselected(this, e);
            }
        }

        /// <summary>
        /// Raises the PagesDeleted event.
        /// </summary>
        /// <param name="e">An object that contains the event data.</param>
        protected virtual void OnPagesDeleted(PagesDeletedEventArgs e)
        {
            if (PagesDeleted != null)
            {
                PagesDeleted(this, e);
            }
        }

        /// <summary>
        /// Raises the PagesUndeleted event.
        /// </summary>
        /// <param name="e">An object that contains the event data.</param>
        protected virtual void OnPagesUndeleted(PagesUndeletedEventArgs e)
        {
            if (PagesUndeleted != null)
            {
                PagesUndeleted(this, e);
            }
        }

        /// <summary>
        /// Raises the PagesInserted event.
        /// </summary>
        /// <param name="e">An object that contains the event data.</param>
        protected virtual void OnPagesInserted(PagesInsertedEventArgs e)
        {
            if (PagesInserted != null)
            {
                PagesInserted(this, e);
            }
        }

        /// <summary>
        /// Raises the PageCreated event.
        /// </summary>
        /// <param name="e">An object that contains the event data.</param>
        protected virtual void OnPageCreated(PageCreatedEventArgs e)
        {
            if (PageCreated != null)
            {
                PageCreated(this, e);
            }
        }

        /// <summary>
        /// Raises the PagesListChanged event.
        /// </summary>
        /// <param name="e">An object that contains the event data.</param>
        protected virtual void OnPagesListChanged(PagesListChangedEventArgs e)
        {
            if (PagesListChanged != null)
            {
                PagesListChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the PagesMoved event.
        /// </summary>
        /// <param name="e">An object that contains the event data.</param>
        protected virtual void OnPagesMoved(PagesMovedEventArgs e)
        {
            if (PagesMoved != null)
            {
                PagesMoved(this, e);
            }
        }

        /// <summary>
        /// Raises the DocumentChanged event.
        /// </summary>
        /// <param name="e">An object that contains the event data.</param>
        protected virtual void OnDocumentChanged(DocumentChangedEventArgs e)
        {
            if (DocumentChanged != null)
            {
                DocumentChanged(this, e);
            }
        }

        /// <summary>
        /// When the order of the pages is swapped for the sheets, send this event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSideChanged(SideChangedEventArgs e)
        {
            if (SideChanged != null)
            {
                SideChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the PagesMarked event.
        /// </summary>
        /// <param name="e">An object that contains the event data.</param>
        protected virtual void OnPagesMarked(PagesMarkedEventArgs e)
        {
            if (PagesMarked != null)
            {
                PagesMarked(this, e);
            }
        }

        /// <summary>
        /// Raises the PagesUnmarked event.
        /// </summary>
        /// <param name="e">An object that contains the event data.</param>
        protected virtual void OnPagesUnmarked(PagesUnmarkedEventArgs e)
        {
            if (PagesUnmarked != null)
            {
                PagesUnmarked(this, e);
            }
        }

        /// <summary>
        /// Raises the DocumentMarked event.
        /// </summary>
        /// <param name="e">An object that contains the event data.</param>
        protected virtual void OnDocumentMarked(System.EventArgs e)
        {
            if (DocumentMarked != null)
            {
                DocumentMarked(this, e);
            }
        }

        /// <summary>
        /// Raises the DocumentUnmarked event.
        /// </summary>
        /// <param name="e">An object that contains the event data.</param>
        protected virtual void OnDocumentUnmarked(System.EventArgs e)
        {
            if (DocumentUnmarked != null)
            {
                DocumentUnmarked(this, e);
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the batch.
        /// </summary>
        public virtual BatchBase OfBatch
        {
            get
            {
                return m_OfBatch;
            }
            set
            {
                this.m_OfBatch = value;
            }
        }

        /// <summary>
        /// Gets or sets the pages within this document.
        /// </summary>
        public virtual List<PageBase> Pages
        {
            get
            {
                return m_Pages;
            }
            set
            {
                m_Pages = value;
            }
        }

        /// <summary>
        /// Gets or sets the current page.
        /// </summary>
        public virtual PageBase CurrentPage
        {
            get
            {
                return m_CurrentPage;
            }
            set
            {
                m_CurrentPage = value;
            }
        }

        /// <summary>
        /// Gets or sets a flag indicating if the document is selected.
        /// </summary>
        public bool Selected
        {
            get
            {
                return m_Selected;
            }
            set
            {
                m_Selected = value;
            }
        }

        /// <summary>
        /// Gets the number of pages in the document.
        /// </summary>
        public int PageCount
        {
            get
            {
                if (m_Pages != null)
                {
                    return m_Pages.Count;
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the document creation time.
        /// </summary>
        public DateTime CreationDateTime
        {
            get
            {
                return m_CreationDateTime;
            }
            set
            {
                m_CreationDateTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the pages marked property.
        /// </summary>
        public bool Marked
        {
            get
            {
                return m_Marked;
            }
            set
            {
                m_Marked = value;
            }
        }

        /// <summary>
        /// Number of the sheet this document belongs to.
        /// </summary>
        public int SheetNumber
        {
            get { return m_sheetNumber; }
            internal set { m_sheetNumber = value; }
        }

        /// <summary>
        /// Gets the page number list.
        /// </summary>
        public List<int> PageNumbers
        {
            get
            {
                var result = new List<int>();
                foreach (var page in Pages)
                {
                    result.Add(page.Number);
                }

                return result;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DocumentBase class.
        /// </summary>
        public DocumentBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the DocumentBase class.
        /// </summary>
        /// <param name="name">Name of the document.</param>
        public DocumentBase(String name)
        {
            m_Name = name;
            m_OfBatch = null;
            m_Pages = new List<PageBase>();
            m_CreationDateTime = System.DateTime.Now;
        }

        /// <summary>
        /// Initializes a new instance of the DocumentBase class.
        /// </summary>
        /// <param name="batch">Batch that contains this document.</param>
        /// <param name="name">Name of the document.</param>
        public DocumentBase(BatchBase batch, String name)
        {
            m_Name = name;
            m_OfBatch = batch;
            m_Pages = new List<PageBase>();
            m_CreationDateTime = System.DateTime.Now;
        }

        #endregion

        #region Public methods

        internal DocumentBase Clone()
        {
            DocumentBase document = (DocumentBase)MemberwiseClone();
            document.OfBatch = null;
            document.Name = this.Name;
            document.Selected = false;
            document.Pages = new List<PageBase>();
            foreach (PageBase page in this.Pages)
            {
                PageBase clonedPage = page.Clone();
                clonedPage.OfDocument = document;
                document.Pages.Add(clonedPage);
            }

            return document;
        }

        /// <summary>
        /// Appends page to the document.
        /// </summary>
        /// <param name="page">Page to append.</param>
        public virtual void AppendPage(PageBase page)
        {
            var selectedPageIDs = new List<int>();
            var allPageIDs = new Dictionary<String, List<int>>();

            allPageIDs.Add(this.Name, this.PageNumbers);

            SheetNumber++;
            page.SheetNumber = SheetNumber;
            page.Number = PageCount + 1;
            selectedPageIDs.Add(page.Number);
            m_Pages.Add(page);
            MarkDocument(false);
            MarkPages(PageNumbers, false);
            UnselectPages(this.PageNumbers);
            OnDocumentUnmarked(new EventArgs());
            OnPagesUnmarked(new PagesUnmarkedEventArgs(this.PageNumbers));
            OnPagesUnselected(new PagesUnselectedEventArgs(allPageIDs));
            OnPageCreated(new PageCreatedEventArgs(this.Name, page, page.Page != null ? page.Page.ThumbnailImage.Bitmap : null));
            OnPagesListChanged(new PagesListChangedEventArgs(this.m_Pages));
            SetCurrentPage(page.Number);
            SelectPages(selectedPageIDs);

            OnDocumentChanged(new DocumentChangedEventArgs(Name));
        }

        /// <summary>
        /// Appends two pages to the document. If the source is batch, the second page is the back page of the sheet.
        /// </summary>
        /// <param name="frontPage">Page to append.</param>
        /// <param name="backPage">Back side of a sheet.</param>
        public virtual void AppendPage(PageBase frontPage, PageBase backPage)
        {
            SheetNumber++;
            frontPage.SheetNumber = SheetNumber;
            frontPage.Number = PageCount + 1;
            backPage.SheetNumber = SheetNumber;
            backPage.Number = PageCount + 2;
            m_Pages.Add(frontPage);
            m_Pages.Add(backPage);
            MarkDocument(false);
            MarkPages(PageNumbers, false);
            OnDocumentUnmarked(new EventArgs());
            OnPagesUnmarked(new PagesUnmarkedEventArgs(this.PageNumbers));
            OnPageCreated(new PageCreatedEventArgs(this.Name, frontPage, frontPage.Page != null ? frontPage.Page.ThumbnailImage.Bitmap : null));
            OnPageCreated(new PageCreatedEventArgs(this.Name, backPage, backPage.Page != null ? backPage.Page.ThumbnailImage.Bitmap : null));
            OnPagesListChanged(new PagesListChangedEventArgs(this.m_Pages));
            SetCurrentPage(backPage.Number);

            OnDocumentChanged(new DocumentChangedEventArgs(Name));
        }

        /// <summary>
        /// Gets a value indicating whether the specified page belongs to this document.
        /// </summary>
        /// <param name="page">Page to check.</param>
        /// <returns>True if the page belongs to this document, false otherwise.</returns>
        public virtual bool Contains(PageBase page)
        {
            return m_Pages.Contains(page);
        }

        /// <summary>
        /// Selects specified page.
        /// </summary>
        /// <param name="pageNumber">The number of the page to select.</param>
        public void SetCurrentPage(int pageNumber)
        {
            if (CurrentPage != null && CurrentPage.Number == pageNumber)
            {
                return;
            }

            var currPage = GetPage(pageNumber);

            var oldCurrentPageNumber = null != CurrentPage ? CurrentPage.Number : -1;
            CurrentPage = currPage;
            var currentPageNumber = null != CurrentPage ? CurrentPage.Number : -1;

            this.OnCurrentPageChanged(new CurrentPageChangedEventArgs(oldCurrentPageNumber, currentPageNumber));
            this.OnDocumentChanged(new DocumentChangedEventArgs(Name));
        }

        /// <summary>
        /// Gets the specified page by page number.
        /// </summary>
        /// <param name="pageNumber">Number of the page to get.</param>
        /// <returns>Page object with the specified page number.</returns>
        public virtual PageBase GetPage(int pageNumber)
        {
            if (0 < pageNumber && pageNumber <= PageCount)
            {
                return m_Pages[pageNumber - 1];
            }

            return null;
        }

        /// <summary>
        /// Selects specified pages.
        /// </summary>
        /// <param name="pageIDs">Page IDs to select.</param>
        public void SelectPages(List<int> pageIDs)
        {
            foreach (var pageID in pageIDs)
            {
                if (null == GetPage(pageID))
                {
                    throw new PageNotFoundException(this.Name, pageID);
                }
            }

            if (0 < SelectPages(pageIDs, true))
            {
                var allPageIDs = new Dictionary<String, List<int>>();
                allPageIDs.Add(this.Name, pageIDs);

                OnPagesSelected(new PagesSelectedEventArgs(allPageIDs));
                OnDocumentChanged(new DocumentChangedEventArgs(this.Name));
            }
        }

        /// <summary>
        /// Unselects specified pages.
        /// </summary>
        /// <param name="pageIDs">Page IDs to unselect.</param>
        public void UnselectPages(List<int> pageIDs)
        {
            foreach (var pageID in pageIDs)
            {
                if (null == GetPage(pageID))
                {
                    throw new PageNotFoundException(this.Name, pageID);
                }
            }

            if (0 < SelectPages(pageIDs, false))
            {
                var allPageIDs = new Dictionary<String, List<int>>();
                allPageIDs.Add(this.Name, pageIDs);

                OnPagesUnselected(new PagesUnselectedEventArgs(allPageIDs));
                OnDocumentChanged(new DocumentChangedEventArgs(this.Name));
            }
        }

        /// <summary>
        /// Deletes specified pages.
        /// </summary>
        /// <param name="pageIDs">Page IDs to delete.</param>
        public void DeletePages(List<int> pageIDs)
        {
            foreach (var pageID in pageIDs)
            {
                if (null == GetPage(pageID))
                {
                    throw new PageNotFoundException(this.Name, pageID);
                }
            }

            if (0 < pageIDs.Count)
            {
                var allPageIDs = new Dictionary<String, List<int>>();
                allPageIDs.Add(this.Name, pageIDs);
                Delete(pageIDs, false);
                MarkDocument(false);
                MarkPages(PageNumbers, false);
                OnDocumentUnmarked(new EventArgs());
                OnPagesUnmarked(new PagesUnmarkedEventArgs(this.PageNumbers));
                OnPagesDeleted(new PagesDeletedEventArgs(allPageIDs));
                OnPagesListChanged(new PagesListChangedEventArgs(this.m_Pages));

                if (m_CurrentPage != null)
                {
                    PageBase page = TryGetCurrentPage(m_CurrentPage.Number);

                    var oldCurrentPageNumber = null != CurrentPage ? CurrentPage.Number : -1;
                    CurrentPage = page;
                    var currPageNumber = null != CurrentPage ? CurrentPage.Number : -1;

                    OnCurrentPageChanged(new CurrentPageChangedEventArgs(oldCurrentPageNumber, currPageNumber));
                }

                OnDocumentChanged(new DocumentChangedEventArgs(Name));
            }
        }

        /// <summary>
        /// Undeletes specified pages.
        /// </summary>
        /// <param name="pageIDs">Page IDs to undelete.</param>
        private void UndeletePages(List<int> pageIDs)
        {
            SortedList<int, PageBase> deletedPages = new SortedList<int, PageBase>(pageIDs.Count);

            foreach (var pageID in pageIDs)
            {
                PageBase page = GetPage(pageID);
                page.OfDocument = this;
                deletedPages.Add(page.Number, page);
            }

            for (int i = 0; i < deletedPages.Count; i++)
            {
                m_Pages.Insert(deletedPages.Values[i].Number - 1, deletedPages.Values[i]);
            }

            RenumberPages();

            if (0 < pageIDs.Count)
            {
                MarkDocument(false);
                MarkPages(PageNumbers, false);
                OnDocumentUnmarked(new EventArgs());
                OnPagesUnmarked(new PagesUnmarkedEventArgs(this.PageNumbers));

                var allPageIDs = new Dictionary<String, List<int>>();
                allPageIDs.Add(this.Name, pageIDs);
                OnPagesUndeleted(new PagesUndeletedEventArgs(allPageIDs));
                OnPagesListChanged(new PagesListChangedEventArgs(this.m_Pages));
                OnDocumentChanged(new DocumentChangedEventArgs(Name));
            }
        }

        public PageBase TryGetCurrentPage(int ofDeletedPageNumber)
        {
            int newCurentPageNumber = -1;

            foreach (var pageNumber in PageNumbers)
            {
                if (pageNumber <= ofDeletedPageNumber)
                {
                    newCurentPageNumber = pageNumber;
                }
                else
                {
                    if (newCurentPageNumber == -1)
                    {
                        newCurentPageNumber = pageNumber;
                    }

                    break;
                }
            }

            return GetPage(newCurentPageNumber);
        }

        internal int GetFirstPageFrom(PageBase page)
        {
            int pageNumber = page.Number;
            if (pageNumber > 1)
            {
                if (GetPage(pageNumber - 1).SheetNumber == page.SheetNumber)
                {
                    pageNumber--;
                }
            }
            return pageNumber;
        }

        /// <summary>
        /// Deletes pages of this document since the specified page.
        /// </summary>
        /// <param name="fromPageNumber">Page number of this document.</param>
        /// <returns>List of deleted pages.</returns>
        public List<PageBase> DeleteToEnd(int fromPageNumber)
        {
            if (null == GetPage(fromPageNumber))
            {
                throw new PageNotFoundException(this.Name, fromPageNumber);
            }

            var deletedPageIDs = new List<int>();
            for (int i = fromPageNumber; i <= this.PageCount; i++)
            {
                deletedPageIDs.Add(i);
            }

            List<PageBase> deletedPages = this.Delete(deletedPageIDs, false);

            if (0 < deletedPages.Count)
            {
                MarkDocument(false);
                MarkPages(PageNumbers, false);
                OnDocumentUnmarked(new EventArgs());
                OnPagesUnmarked(new PagesUnmarkedEventArgs(this.PageNumbers));

                var allPageIDs = new Dictionary<String, List<int>>();
                allPageIDs.Add(this.Name, deletedPageIDs);
                OnPagesDeleted(new PagesDeletedEventArgs(allPageIDs));
                OnPagesListChanged(new PagesListChangedEventArgs(this.m_Pages));

                if ((m_CurrentPage != null) && deletedPageIDs.Contains(m_CurrentPage.Number))
                {
                    PageBase page = TryGetCurrentPage(m_CurrentPage.Number);
                    SetCurrentPage(null != page ? page.Number : -1);
                }

                OnDocumentChanged(new DocumentChangedEventArgs(Name));
            }

            return deletedPages;
        }

        internal void RenumberPages()
        {
            for (int i = 0; i < m_Pages.Count; i++)
            {
                m_Pages[i].Number = i + 1;
            }
        }

        /// <summary>
        /// Moved selected pages to the specified page number.
        /// </summary>
        /// <param name="pageIDs">Page IDs to move.</param>
        /// <param name="afterPageID">Page number to move the pages after.</param>
        public void MovePages(List<int> pageIDs, int afterPageID)
        {
            int orginalAfterPageID = afterPageID;
            foreach (var pageID in pageIDs)
            {
                if (null == GetPage(pageID))
                {
                    throw new PageNotFoundException(this.Name, pageID);
                }
            }

            if (0 < pageIDs.Count)
            {
                foreach (var pageID in pageIDs)
                {
                    if (pageID <= orginalAfterPageID)
                    {
                        afterPageID--;
                    }
                }

                List<PageBase> movedPages = Delete(pageIDs, true);
                InsertPages(movedPages, afterPageID); 
                PageBase currPage = GetPage(afterPageID + 1);

                int oldCurrentPageNumber = null != CurrentPage ? CurrentPage.Number : -1;
                CurrentPage = currPage;
                int currPageNumber = null != CurrentPage ? CurrentPage.Number : -1;

                MarkDocument(false);
                MarkPages(PageNumbers, false);
                OnDocumentUnmarked(new EventArgs());
                OnPagesUnmarked(new PagesUnmarkedEventArgs(this.PageNumbers));

                OnPagesMoved(new PagesMovedEventArgs(pageIDs, afterPageID, orginalAfterPageID));
                OnCurrentPageChanged(new CurrentPageChangedEventArgs(oldCurrentPageNumber, currPageNumber));
                OnDocumentChanged(new DocumentChangedEventArgs(Name));
            }
        }

        protected virtual void InsertPages(List<PageBase> insertedPages, int pageNumber)
        {
            if (pageNumber > m_Pages.Count)
            {
                pageNumber = m_Pages.Count;
            }
            else if (pageNumber < 0)
            {
                pageNumber = 0;
            }

            m_Pages.InsertRange(pageNumber, insertedPages);

            RenumberPages();
        }

        /// <summary>
        /// Swaps page sides for the selected sheets.
        /// </summary>
        /// <param name="sheets">Numbers of selected sheets.</param>
        public void SwapPageSides(List<int> sheets)
        {
            var swappedPagesIDs = new List<int>();
            MarkDocument(false);
            MarkPages(PageNumbers, false);
            OnDocumentUnmarked(new EventArgs());
            OnPagesUnmarked(new PagesUnmarkedEventArgs(this.PageNumbers));

            foreach (var sheetNumber in sheets)
            {
                for (int i = 0; i < m_Pages.Count; i++)
                {
                    var page = m_Pages[i];
                    if (page.SheetNumber == sheetNumber)
                    {
                        if (i + 1 >= m_Pages.Count)
                        {
                            break;
                        }

                        var nextPage = m_Pages[i + 1];
                        if (nextPage.SheetNumber != sheetNumber)
                        {
                            break;
                        }
                        var tempPageNumber = page.Number;
                        page.Number = nextPage.Number;
                        nextPage.Number = tempPageNumber;

                        m_Pages.Remove(nextPage);
                        m_Pages.Insert(i, nextPage);

                        swappedPagesIDs.Add(nextPage.Number);
                        swappedPagesIDs.Add(page.Number);
                        this.OnSideChanged(new SideChangedEventArgs(sheetNumber, nextPage, page));
                        break;
                    }
                }
            }

            OnDocumentChanged(new DocumentChangedEventArgs(Name));
        }

        /// <summary>
        /// Gets the list of selected pages within the document.
        /// </summary>
        /// <returns>List of selected.</returns>
        public List<int> GetSelectedPages()
        {
            var selectedPageIDs = new List<int>();

            foreach (var page in this.Pages)
            {
                if (page.Selected)
                {
                    selectedPageIDs.Add(page.Number);
                }
            }

            return selectedPageIDs;
        }

        /// <summary>
        /// Gets the list of selected sheets within the document.
        /// </summary>
        /// <returns>List of selected.</returns>
        public List<int> GetSelectedSheets()
        {
            var selectedSheets = new List<int>();

            foreach (var page in this.Pages)
            {
                if (page.Selected && !selectedSheets.Contains(page.SheetNumber))
                {
                    selectedSheets.Add(page.SheetNumber);
                }
            }

            return selectedSheets;
        }

        internal int MarkPages(List<int> pageIDs, bool isMarked)
        {
            var pagesChanged = 0;
            foreach (var pageID in pageIDs)
            {
                var page = GetPage(pageID);
                if (page.Marked != isMarked)
                {
                    page.Marked = isMarked;
                    pagesChanged++;
                }
            }

            return pagesChanged;
        }

        internal int MarkDocument(bool isMarked)
        {
            int documentChanged = 0;

            if (this.Marked != isMarked)
            {
                this.Marked = isMarked;
                documentChanged++;
            }

            return documentChanged;
        }

        /// <summary>
        /// Implements go to next page function of document.
        /// </summary>
        public void GoToNextPage()
        {
            GoToPage(this.CurrentPage.Number + 1);
        }

        /// <summary>
        /// Implements go to previous page function of document.
        /// </summary>
        public void GoToPrevPage()
        {
            GoToPage(this.CurrentPage.Number - 1);
        }

        /// <summary>
        /// Implements go to specified page page.
        /// </summary>
        /// <param name="pageNumber">The number of page to go.</param>
        public void GoToPage(int pageNumber)
        {
            if (null == GetPage(pageNumber))
            {
                throw new PageNotFoundException(this.Name, pageNumber);
            }

            UnselectPages(this.SelectedPages());
            var selectedPageIDs = new List<int>(new int[] { pageNumber });

            SelectPages(selectedPageIDs);
            SetCurrentPage(pageNumber);
            OnDocumentChanged(new DocumentChangedEventArgs(Name));
        }

        /// <summary>
        /// Goes to the first page within the document.
        /// </summary>
        public void GoToFirstPage()
        {
            if (this.Pages.Count <= 0)
            {
                return;
            }
            int pageID = 1;
            GoToPage(pageID);
        }

        /// <summary>
        /// Goes to the last page within the document.
        /// </summary>
        public void GoToLastPage()
        {
            if (this.Pages.Count <= 0)
            {
                return;
            }

            int pageID = this.Pages.Count;
            GoToPage(pageID);
        }

        private List<int> SelectedPages()
        {
            var selectedPageIDs = new List<int>();

            foreach (var page in this.Pages)
            {
                if (page.Selected)
                {
                    selectedPageIDs.Add(page.Number);
                }
            }

            return selectedPageIDs;
        }

        #endregion

        #region Copy and paste methods

        /// <summary>
        /// Gets the list of the cut pages in the document.
        /// </summary>
        /// <returns>List of cut pages</returns>
        internal List<int> GetCutPages()
        {
            var cutPageIDs = new List<int>();

            foreach (var page in Pages)
            {
                if (page.Marked)
                {
                    cutPageIDs.Add(page.Number);
                }
            }

            return cutPageIDs;
        }

        /// <summary>
        /// Cuts the pages to the clipboard.
        /// </summary>
        /// <param name="pageIDs">Page IDs to cut.</param>
        /// <returns>List of cut pages</returns>
        public List<PageBase> CutPages(List<int> pageIDs)
        {
            foreach (var pageID in pageIDs)
            {
                if (null == GetPage(pageID))
                {
                    throw new PageNotFoundException(this.Name, pageID);
                }
            }

            List<PageBase> movedPages = Copy(pageIDs);

            MarkDocument(false);
            MarkPages(PageNumbers, false);
            MarkPages(pageIDs, true);
            OnDocumentUnmarked(new EventArgs());
            OnPagesUnmarked(new PagesUnmarkedEventArgs(this.PageNumbers));
            OnPagesMarked(new PagesMarkedEventArgs(pageIDs));
            OnDocumentChanged(new DocumentChangedEventArgs(Name));

            return movedPages;
        }

        /// <summary>
        /// Copies the pages to the clipboard.
        /// </summary>
        /// <param name="pageIDs">Page IDs to copy.</param>
        /// <returns>List of copied pages</returns>
        public List<PageBase> CopyPages(List<int> pageIDs)
        {
            foreach (var pageID in pageIDs)
            {
                if (null == GetPage(pageID))
                {
                    throw new PageNotFoundException(this.Name, pageID);
                }
            }

            List<PageBase> copiedPages = Copy(pageIDs);

            MarkDocument(false);
            MarkPages(PageNumbers, false);
            OnDocumentUnmarked(new EventArgs());
            OnPagesUnmarked(new PagesUnmarkedEventArgs(this.PageNumbers));

            OnDocumentChanged(new DocumentChangedEventArgs(Name));

            return copiedPages;
        }

        private List<PageBase> Copy(List<int> pageIDs)
        {
            var selectedPages = new List<PageBase>(pageIDs.Count);
            var selectedPageIDs = new List<int>(pageIDs.Count);

            for (int i = 0; i < pageIDs.Count; i++)
            {
                PageBase page = GetPage(pageIDs[i]);
                if (page != null)
                    selectedPageIDs.Add(pageIDs[i]);
            }

            selectedPageIDs.Sort();

            for (int i = 0; i < selectedPageIDs.Count; i++)
            {
                selectedPages.Add(m_Pages[selectedPageIDs[i] - 1].Clone());
            }

            return selectedPages;
        }

        public void Paste(List<PageBase> pages, bool isCopied)
        {
            if (null != CurrentPage)
            {
                Paste(pages, CurrentPage.Number, isCopied);
            }
            else
            {
                Paste(pages, Pages.Count + 1, isCopied);
            }
        }

        /// <summary>
        /// Pastes the pages from the clipboard to the specified page number.
        /// </summary>
        /// <param name="pageIDs">Page IDs to paste.</param>
        /// <param name="insertionPoint">The insertion point.</param>
        /// <param name="isCopied">Flag indicating a whether it is copy or cut operation.</param>
        public void Paste(List<int> pageIDs, int insertionPoint, bool isCopied)
        {
            var pages = new List<PageBase>();
            foreach (var pageID in pageIDs)
            {
                PageBase page = GetPage(pageID);

                if (null == page)
                {
                    throw new PageNotFoundException(this.Name, pageID);
                }

                pages.Add(page.Clone());
            }

            Paste(pages, insertionPoint, isCopied);
        }

        /// <summary>
        /// Pastes the pages from the clipboard to the specified page number.
        /// </summary>
        /// <param name="pages">Page to paste.</param>
        /// <param name="afterPageID">The page number to paste the pages after.</param>
        /// <param name="isCopied">Flag indicating a whether it is copy or cut operation.</param>
        public List<int> Paste(List<PageBase> pages, int afterPageID, bool isCopied)
        {
            var pastedPageIDs = new List<int>();

            if (0 >= pages.Count)
            {
                return pastedPageIDs;
            }

            if (!isCopied) // cut and paste
            {
                var deletedPageNumbers = new List<int>();

                int AfterPageID = afterPageID;
                foreach (var page in pages)
                {
                    deletedPageNumbers.Add(page.Number);
                    if (page.Number < afterPageID)
                    {
                        AfterPageID--;
                    }
                }
                afterPageID = AfterPageID;

                DeletePages(deletedPageNumbers);
            }

            if (afterPageID > m_Pages.Count)
            {
                afterPageID = m_Pages.Count;
            }
            else if (afterPageID < 0)
            {
                afterPageID = 0;
            }

            int number = afterPageID + 1;

            var SheetNumberMap = new SortedList<int, int>();
            int insertingSheet = SheetNumber;

            foreach (var page in pages)
            {
                page.Number = number;
                pastedPageIDs.Add(number);

                if (!SheetNumberMap.ContainsKey((page.SheetNumber)))
                {
                    insertingSheet++;
                    SheetNumberMap.Add(page.SheetNumber, insertingSheet);
                }

                page.SheetNumber = SheetNumberMap[page.SheetNumber];

                number++;
            }

            SheetNumber = insertingSheet;

            this.InsertPages(pages, afterPageID);
            RenumberPages();
            OnPagesInserted(new PagesInsertedEventArgs(pastedPageIDs));
            MarkDocument(false);
            MarkPages(PageNumbers, false);
            OnDocumentUnmarked(new EventArgs());
            OnPagesUnmarked(new PagesUnmarkedEventArgs(this.PageNumbers));
            UnselectPages(SelectedPages());
            SelectPages(pastedPageIDs);
            OnPagesListChanged(new PagesListChangedEventArgs(this.m_Pages));
            SetCurrentPage(pastedPageIDs[pastedPageIDs.Count - 1]);
            OnDocumentChanged(new DocumentChangedEventArgs(Name));

            return pastedPageIDs;
        }
#endregion

        #region Private methods

        private int SelectPages(List<int> pageNumbers, bool select)
        {
            int pagesChanged = 0;
            foreach (var pageNumber in pageNumbers)
            {
                var page = GetPage(pageNumber);
                if (null != page)
                {
                    if (page.Selected != select)
                    {
                        page.Selected = select;
                        pagesChanged++;
                    }
                }
            }

            return pagesChanged;
        }

        protected virtual List<PageBase> Delete(List<int> pageNumbers, bool isMoved)
        {
            var deletedPages = new List<PageBase>(pageNumbers.Count);
            var selectedPageIDs = new List<int>(pageNumbers.Count);

            for (int i = 0; i < pageNumbers.Count; i++)
            {
                PageBase page = GetPage(pageNumbers[i]);
                if (page != null)
                    selectedPageIDs.Add(pageNumbers[i]);
            }

            selectedPageIDs.Sort();

            for (int i = selectedPageIDs.Count - 1; i >= 0; i--)
            {
                deletedPages.Add(m_Pages[selectedPageIDs[i] - 1]);
                if (!isMoved)
                    m_Pages[selectedPageIDs[i] - 1].DeleteImages();

                this.m_Pages.RemoveAt(selectedPageIDs[i] - 1);
            }
            
            RenumberPages();
            deletedPages.Reverse();

            return deletedPages;
        }
        #endregion

        #region Serialization 

        public virtual int ClassVersion 
        { 
            get 
            {
                return 1; 
            } 
        }
        
        public virtual void Serialize(Galtarix.Eclipse.Toolkit.Serializer serializer)
        {
            serializer.Write("Name", this.Name);
            serializer.Write("Selected", this.Selected);
            serializer.Write("CreationDateTime", this.CreationDateTime);
            serializer.WriteList("Pages", this.Pages);
            serializer.Write("CurrentPage", this.CurrentPage);
        }


        public virtual void Deserialize(Galtarix.Eclipse.Toolkit.Deserializer deserializer, int classVersion)
        {
            this.Name = deserializer.Read<string>("Name");
            this.Selected = deserializer.Read<bool>("Selected");
            this.CreationDateTime = deserializer.Read<System.DateTime>("CreationDateTime");
            this.Pages = deserializer.ReadList<PageBase>("Pages") ?? new List<PageBase>();          
            this.CurrentPage = deserializer.Read<PageBase>("CurrentPage");
        }
         
          #endregion

        public virtual void InitAfterDeserialize(BatchBase batch, IFormatter formatter, Stream stream)
        {
            m_OfBatch = batch;
            foreach (var page in m_Pages)
            {
                page.InitAfterDeserialize(this, formatter, stream);
            }
        }

        public virtual void SerializeThumbnails(IFormatter formatter, Stream stream)
        {
            foreach (var page in m_Pages)
            {
                page.SerializeThumbnail(formatter, stream);
            }
        }

        public virtual void DeinitAfterSerialize()
        {
            m_OfBatch = null;
            foreach (var page in m_Pages)
            {
                page.DeinitAfterSerialize();
            }
        }
    }
} 
