using System;
using System.Collections.Generic;



namespace WelraNia.UI.Common.JobBaseManager.Events
{
  /// <summary>
  /// Event indicating pages were selected.
  /// </summary>
  public class PagesSelectedEventArgs : EventArgs
  {
    ///<summary>Selected pages.</summary>
    public readonly IDictionary<string, List<int>> Pages;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="pages">Selected pages.</param>
    public PagesSelectedEventArgs(IDictionary<string, List<int>> pages)
    {
      Pages = pages;
    }
  }



  /// <summary>
  /// Event indicating pages were unselected.
  /// </summary>
  public class PagesUnselectedEventArgs : EventArgs
  {
    ///<summary>Unselected pages.</summary>
    public readonly IDictionary<string, List<int>> Pages;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="pages">Unselected pages.</param>
    public PagesUnselectedEventArgs(IDictionary<string, List<int>> pages)
    {
      Pages = pages;
    }
  }



  /// <summary>
  /// Event indicating pages were marked.
  /// </summary>
  public class PagesMarkedEventArgs : EventArgs
  {
    ///<summary>Marked pages.</summary>
    public readonly List<int> Pages;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="pages">Marked pages.</param>
    public PagesMarkedEventArgs(List<int> pages)
    {
      Pages = pages;
    }
  }



  /// <summary>
  /// Event indicating pages were unmarked.
  /// </summary>
  public class PagesUnmarkedEventArgs : EventArgs
  {
    ///<summary>Unmarked pages.</summary>
    public readonly List<int> Pages;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="pages">Unmarked pages.</param>
    public PagesUnmarkedEventArgs(List<int> pages)
    {
      Pages = pages;
    }
  }



  /// <summary>
  /// Event indicating pages were marked.
  /// </summary>
  public class PagesInBatchMarkedEventArgs : EventArgs
  {
    ///<summary>Marked pages in multipage batch view.</summary>
    public readonly Dictionary<string, List<int>> Pages;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="pages">Marked pages.</param>
    public PagesInBatchMarkedEventArgs(Dictionary<string, List<int>> pages)
    {
      Pages = pages;
    }
  }



  /// <summary>
  /// Event indicating pages were unmarked.
  /// </summary>
  public class PagesInBatchUnmarkedEventArgs : EventArgs
  {
    ///<summary>Unmarked pages in multipage batch view.</summary>
    public readonly Dictionary<string, List<int>> Pages;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="pages">Unmarked pages.</param>
    public PagesInBatchUnmarkedEventArgs(Dictionary<string, List<int>> pages)
    {
      Pages = pages;
    }
  }



  /// <summary>
  /// Event indicating that a document count changed.
  /// </summary>
  public class BatchDocumentCountChangedEventArgs : EventArgs
  {
    /// <summary>
    /// New document count.
    /// </summary>
    public readonly int DocumentCount;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="documentCount">New document count.</param>
    public BatchDocumentCountChangedEventArgs(int documentCount)
    {
      DocumentCount = documentCount;
    }
  }



  /// <summary>
  /// Event indicating that the page count changed.
  /// </summary>
  public class BatchPageCountChangedEventArgs : EventArgs
  {
    /// <summary>
    /// New page count.
    /// </summary>
    public readonly int PageCount;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="pageCount">New page count.</param>
    public BatchPageCountChangedEventArgs(int pageCount)
    {
      PageCount = pageCount;
    }
  }
}
