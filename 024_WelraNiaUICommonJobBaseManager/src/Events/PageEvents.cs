using System;
using System.Collections.Generic;
using System.Drawing;



namespace WelraNia.UI.Common.JobBaseManager.Events
{
  /// <summary>
  /// Event indicating that the page list has changed (e.g. because of an interface page swap).
  /// </summary>
  public class PagesChangedEventArgs : EventArgs
  {
    ///<summary>Pages that have changed (because of an interface page swap).</summary>
    public readonly IDictionary<string, List<int>> Pages;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="pages">List of pages that have changed (because of an interface page swap).</param>
    public PagesChangedEventArgs(IDictionary<string, List<int>> pages)
    {
      Pages = pages;
    }
  }



  /// <summary>
  /// Event indicating that pages were deleted.
  /// </summary>
  public class PagesDeletedEventArgs : EventArgs
  {
    ///<summary>Deleted pages.</summary>
    public readonly IDictionary<string, List<int>> Pages;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="pages">List of deleted pages.</param>
    public PagesDeletedEventArgs(IDictionary<string, List<int>> pages)
    {
      Pages = pages;
    }
  }



  /// <summary>
  /// Event indicating that a page list was inserted into the current document.
  /// </summary>
  public class PagesInsertedEventArgs : EventArgs
  {
    ///<summary>Inserted pages.</summary>
    public readonly List<int> Pages;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="pages">List of inserted pages.</param>
    public PagesInsertedEventArgs(List<int> pages)
    {
      Pages = pages;
    }
  }



  /// <summary>
  /// Event indicating that pages were undeleted.
  /// </summary>
  public class PagesUndeletedEventArgs : EventArgs
  {
    ///<summary>Undeleted pages.</summary>
    public readonly IDictionary<string, List<int>> Pages;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="pages">List of undeleted pages.</param>
    public PagesUndeletedEventArgs(IDictionary<string, List<int>> pages)
    {
      Pages = pages;
    }
  }



  /// <summary>
  /// Event indicating that the current document changed.
  /// </summary>
  public class DocumentChangedEventArgs : EventArgs
  {
    ///<summary>Current document name.</summary>
    public readonly string Name;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="name">Current document name.</param>
    public DocumentChangedEventArgs(string name)
    {
      Name = name;
    }
  }

  /// <summary>
  /// Event indicating that the current batch  changed.
  /// </summary>
  public class BatchChangedEventArgs : EventArgs
  {
    ///<summary>Current batch name.</summary>
    public readonly string Name;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="name">Current batch name.</param>
    public BatchChangedEventArgs(string name)
    {
      Name = name;
    }
  }



  /// <summary>
  /// Event indicating that a side of a sheet was just being changed.
  /// </summary>
  public class SideChangedEventArgs : EventArgs
  {
    /// <summary>
    /// Sheet number that page side was just being changed.
    /// </summary>
    public readonly int SheetNumber;

    /// <summary>
    /// New front page.
    /// </summary>
    public readonly PageBase NewFrontPage;

    /// <summary>
    /// New back page.
    /// </summary>
    public readonly PageBase NewBackPage;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="sheetNumber">Sheet number that page side was just being changed.</param>
    /// <param name="newFrontPage">New front page.</param>
    /// <param name="newBackPage">New back page.</param>
    public SideChangedEventArgs(int sheetNumber, PageBase newFrontPage, PageBase newBackPage)
    {
      SheetNumber = sheetNumber;
      NewFrontPage = newFrontPage;
      NewBackPage = newBackPage;
    }
  }



  /// <summary>
  /// Event indicating that a page has been created.
  /// </summary>
  public class PageCreatedEventArgs : EventArgs
  {
    /// <summary>
    /// Name of the document to which the page belongs.
    /// </summary>
    public readonly string DocumentName;

    /// <summary>
    /// Created page.
    /// </summary>
    public readonly PageBase Page;

    /// <summary>
    /// Thumbnail of created page.
    /// </summary>
    public readonly Bitmap Thumbnail;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="documentName">Name of the document to which the page belongs.</param>
    /// <param name="page">Created page.</param>
    /// <param name="thumbnail">Thumbnail of created page.</param>
    public PageCreatedEventArgs(string documentName, PageBase page, Bitmap thumbnail)
    {
      DocumentName = documentName;
      Page = page;
      Thumbnail = thumbnail;
    }
  }



  /// <summary>
  /// Event indicating that the page list needs an update.
  /// </summary>
  public class PagesListChangedEventArgs : EventArgs
  {
    /// <summary>
    /// New page list of current document.
    /// </summary>
    public readonly List<PageBase> Pages;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="pages">New page list of current document.</param>
    public PagesListChangedEventArgs(List<PageBase> pages)
    {
      Pages = pages;
    }
  }



  /// <summary>
  /// Event indicating that the document list needs an update.
  /// </summary>
  public class DocumentsListChangedEventArgs : EventArgs
  {
    /// <summary>
    /// New document list of current batch.
    /// </summary>
    public readonly List<string> Documents;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="documents">New document list of current batch.</param>
    public DocumentsListChangedEventArgs(List<string> documents)
    {
      Documents = documents;
    }
  }



  /// <summary>
  /// Event indicating the page list in the document has to be updated.
  /// </summary>
  public class PagesListInBatchChangedEventArgs : EventArgs
  {
    /// <summary>
    /// New page list of all documents in batch.
    /// </summary>
    public readonly Dictionary<string, List<PageBase>> Pages;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <remarks>
    /// Parameters are documment names as key and corresponding page list as value.
    /// </remarks>
    /// <param name="pages">New page list of all documents in batch.</param>
    public PagesListInBatchChangedEventArgs(Dictionary<string, List<PageBase>> pages)
    {
      Pages = pages;
    }
  }



  /// <summary>
  /// Event indicating that a page list move operation is requested.
  /// </summary>
  public class PagesMovedEventArgs : EventArgs
  {
    ///<summary>Pages to move.</summary>
    public readonly List<int> Pages;

    ///<summary>After page that will be used for move.</summary>
    public readonly int AfterPageID;

    ///<summary>After page where the page will be removed, re-used in case of unsuccessful move.</summary>
    public readonly int OrginalAfterPageID;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="pages">List of pages to move.</param>
    /// <param name="afterPageID">After page ID used for the move operation.</param>
    /// <param name="orginalAfterPageID">After page where to remove the pages, re-used in case of unsuccessful move.</param>
    public PagesMovedEventArgs(List<int> pages,int afterPageID, int orginalAfterPageID)
    {
      Pages = pages;
      AfterPageID = afterPageID;
      OrginalAfterPageID = orginalAfterPageID;
    }
  }



  /// <summary>
  /// Event indicating that the current page changed.
  /// </summary>
  public class CurrentPageChangedEventArgs : EventArgs
  {
    ///<summary>Last page number.</summary>
    public readonly int LastPageNumber;

    ///<summary>Current page number.</summary>
    public readonly int CurrentPageNumber;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="lastPageNumber">Last current page number.</param>
    /// <param name="currentPageNumber">Current page number.</param>
    public CurrentPageChangedEventArgs(int lastPageNumber, int currentPageNumber)
    {
      LastPageNumber = lastPageNumber;
      CurrentPageNumber = currentPageNumber;
    }
  }



  /// <summary>
  /// Event indicating that the current document changed.
  /// </summary>
  public class CurrentDocumentChangedEventArgs : EventArgs
  {
    ///<summary>Last current document name.</summary>
    public readonly string LastDocName;

    ///<summary>Current document name.</summary>
    public readonly string CurrentDocName;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="lastDocName">Last current document name.</param>
    /// <param name="currentDocName">Current document name.</param>
    public CurrentDocumentChangedEventArgs(string lastDocName, string currentDocName)
    {
      LastDocName = lastDocName;
      CurrentDocName = currentDocName;
    }
  }
}
