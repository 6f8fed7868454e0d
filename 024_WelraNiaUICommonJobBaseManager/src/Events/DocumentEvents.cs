using System;
using System.Collections.Generic;



namespace WelraNia.UI.Common.JobBaseManager.Events
{
  /// <summary>
  /// Event indicating that multi selected documents have changed.
  /// </summary>
  public class DocumentsChangedEventArgs : EventArgs
  {
    ///<summary>Document numbers that were selected; null if none.</summary>
    public readonly IList<int> DocumentNumbers;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="documentNumbers">Document numbers that were selected; null if none.</param>
    public DocumentsChangedEventArgs(IList<int> documentNumbers)
    {
      DocumentNumbers = documentNumbers;
    }
  }



  /// <summary>
  /// Event indicating that a single document was created.
  /// </summary>
  public class DocumentCreatedEventArgs : EventArgs
  {
    ///<summary>Created document.</summary>
    public readonly string DocumentName;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="documentName">Created document.</param>
    public DocumentCreatedEventArgs(string documentName)
    {
      DocumentName = documentName;
    }
  }



  /// <summary>
  /// Event indicating that one or multiple new documents were created.
  /// </summary>
  public class DocumentsCreatedEventArgs : EventArgs
  {
    ///<summary>Document numbers of the new created documents.</summary>
    public readonly IList<int> NewDocuments;

    ///<summary>Document numbers of documents whose document number changed.</summary>
    public readonly IDictionary<int, int> RenumberedDocuments;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="newDocs">Document numbers of the new created documents.</param>
    /// <param name="renumberedDocs">Document numbers of documents whose document number changed.</param>
    public DocumentsCreatedEventArgs(IList<int> newDocs, IDictionary<int, int> renumberedDocs)
    {
      NewDocuments = newDocs;
      RenumberedDocuments = renumberedDocs;
    }
  }



  /// <summary>
  /// Event indicating that one or multiple documents were deleted.
  /// </summary>
  public class DocumentsDeletedEventArgs : EventArgs
  {
    ///<summary>Document numbers of the deleted documents.</summary>
    public readonly IList<string> DeletedDocuments;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="newDocs">Document numbers of the deleted documents.</param>
    public DocumentsDeletedEventArgs(IList<string> newDocs)
    {
      DeletedDocuments = newDocs;
    }
  }



  /// <summary>
  /// Event indicating that documents have been selected.
  /// </summary>
  public class DocumentsSelectedEventArgs : EventArgs
  {
    ///<summary>Names of selected documents.</summary>
    public readonly IList<string> DocumentNumbers;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="documentNumbers">Names of selected documents.</param>
    public DocumentsSelectedEventArgs(IList<string> documentNumbers)
    {
      DocumentNumbers = documentNumbers;
    }
  }



  /// <summary>
  /// Event indicating that documents have been unselected.
  /// </summary>
  public class DocumentsUnselectedEventArgs : EventArgs
  {
    ///<summary>Names of unselected documents.</summary>
    public readonly IList<string> DocumentNames;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="documentNames">Names of unselected documents.</param>
    public DocumentsUnselectedEventArgs(IList<string> documentNames)
    {
      DocumentNames = documentNames;
    }
  }



  /// <summary>
  /// Event indicating documents were marked.
  /// </summary>
  public class DocumentsMarkedEventArgs : EventArgs
  {
    ///<summary>Marked documents.</summary>
    public readonly IList<string> Documents;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="documents">Marked documents.</param>
    public DocumentsMarkedEventArgs(IList<string> documents)
    {
      Documents = documents;
    }
  }



  /// <summary>
  /// Event indicating documents were unmarked.
  /// </summary>
  public class DocumentsUnmarkedEventArgs : EventArgs
  {
    ///<summary>Unmarked documents.</summary>
    public readonly IList<string> Documents;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="documents">Unmarked documents.</param>
    public DocumentsUnmarkedEventArgs(IList<string> documents)
    {
      Documents = documents;
    }
  }
}
