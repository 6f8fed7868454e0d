using System;
using WelraNia.UI.Common.JobBaseManager.Properties;



namespace WelraNia.UI.Common.JobBaseManager.Exceptions
{
  /// <summary>
  /// Indicates that the path length of the current batch exceeds its system limits.
  /// </summary>
  public class BatchPathTooLongException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return JobBaseManager.Properties.Resources.BatchPathTooLong_Error;
      }
    }

    /// <summary>
    /// BatchPathTooLongException constructor.
    /// </summary>
    /// <param name="cause">Cause of this exception.</param>
    public BatchPathTooLongException(Exception cause) : base(null, cause)
    {
    }
  }



  /// <summary>
  /// Indicates that the batch name is null.
  /// </summary>
  public class BatchNameNullException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return JobBaseManager.Properties.Resources.BatchNameEmpty_Error;
      }
    }

    /// <summary>
    /// BatchNameNullException constructor.
    /// </summary>
    public BatchNameNullException() : base()
    {
    }
  }



  /// <summary>
  /// Indicates that the batch name is empty.
  /// </summary>
  public class BatchNameEmptyException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return JobBaseManager.Properties.Resources.BatchNameEmpty_Error;
      }
    }

    /// <summary>
    /// BatchNameEmptyException constructor.
    /// </summary>
    public BatchNameEmptyException() : base()
    {
    }
  }



  /// <summary>
  /// Indicates that the name of the current batch exceeds its system limits.
  /// </summary>
  public class BatchNameTooLongException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return JobBaseManager.Properties.Resources.BatchNameTooLong_Error;
      }
    }

    /// <summary>
    /// BatchNameTooLongException constructor.
    /// </summary>
    /// <param name="cause">Cause of this exception.</param>
    public BatchNameTooLongException(Exception cause) : base(null, cause)
    {
    }
  }



  /// <summary>
  /// Indicates that the batch name contains an invalid character.
  /// </summary>
  public class BatchNameInvalidException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.BatchNameInvalidChar_Error, InvalidChar);
      }
    }

    /// <summary>
    /// Name of batch that was found to be invalid.
    /// </summary>
    public readonly string BatchName;

    /// <summary>
    /// Character that is not allowed.
    /// </summary>
    public readonly char InvalidChar;

    /// <summary>
    /// BatchNameInvalidException constructor.
    /// </summary>
    /// <param name="batchName">New batch name.</param>
    /// <param name="invalidChar">Invalid character.</param>
    public BatchNameInvalidException(string batchName, char invalidChar)
    {
      BatchName = batchName;
      InvalidChar = invalidChar;
    }
  }



  /// <summary>
  /// Indicates that the metadata file of a batch does not exist.
  /// </summary>
  public class BatchMetadataFileNotFoundException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.BatchMetadataNotFound_Error, BatchName, MetadataFileName);
      }
    }

    /// <summary>
    /// Name of batch that was cannot be found.
    /// </summary>
    public readonly string BatchName;

    /// <summary>
    /// Name of metadata file that could not be found.
    /// </summary>
    public readonly string MetadataFileName;

    /// <summary>
    /// BatchMetadataFileNotFoundException constructor.
    /// </summary>
    /// <param name="batchName">Batch name.</param>
    /// <param name="metadataFileName">Metadata file name.</param>
    public BatchMetadataFileNotFoundException(string batchName, string metadataFileName)
    {
      BatchName = batchName;
      MetadataFileName = metadataFileName;
    }
  }



  /// <summary>
  /// Indicates that a batch with the given name is in use by the specified user.
  /// </summary>
  public class BatchInUseException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.BatchInUse_Error, BatchName, UserName);
      }
    }

    /// <summary>
    /// Name of batch that was in use.
    /// </summary>
    public readonly string BatchName;

    /// <summary>
    /// Name of user that has the batch locked.
    /// </summary>
    public readonly string UserName;

    /// <summary>
    /// BatchInUseException constructor.
    /// </summary>
    /// <param name="batchName">Batch name.</param>
    /// <param name="userName">User name.</param>
    public BatchInUseException(string batchName, string userName)
    {
      BatchName = batchName;
      UserName = userName;
    }
  }



  /// <summary>
  /// Indicates that a given batch needs repair before it can be used.
  /// </summary>
  public class BatchNeedsRepairException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.BatchNeedsRepair_Error, BatchName);
      }
    }

    /// <summary>
    /// Name of batch that needs repair.
    /// </summary>
    public readonly string BatchName;

    /// <summary>
    /// Indicates if a backup is available.
    /// </summary>
    public readonly bool BackupAvailable;

    /// <summary>
    /// Contains the date when the backup was last created.
    /// </summary>
    public readonly DateTime BackupDate;

    /// <summary>
    /// BatchNeedsRepairException constructor.
    /// </summary>
    /// <param name="batchName">Batch name.</param>
    /// <param name="cause">Exception that was thrown when batch validation failed.</param>
    /// <param name="backupAvailable">Indicates if a backup is available.</param>
    /// <param name="backupDate">Last modified date of the backup.</param>
    public BatchNeedsRepairException(string batchName, Exception cause, bool backupAvailable, DateTime backupDate) : base(null, cause)
    {
      BatchName = batchName;
      BackupAvailable = backupAvailable;
      BackupDate = backupDate;
    }
  }



  /// <summary>
  /// Indicates that the BatchIndex.bsc file is corrupted in such a way that it cannot be repaired.
  /// </summary>
  public class BatchIndexValidationFailedException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return JobBaseManager.Properties.Resources.BatchIndexValidationFailed_Error;
      }
    }

    /// <summary>
    /// BatchIndexValidationFailedException constructor.
    /// </summary>
    public BatchIndexValidationFailedException() : base()
    {
    }
  }



  /// <summary>
  /// Indicates that a batch name does not contain a number as last character.
  /// </summary>
  public class BatchNameMissesNumberException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.BatchNameMissesNumber_Error, BatchName);
      }
    }

    // Member fields
    /// <summary>
    /// Contains the invalid batch name.
    /// </summary>
    public readonly string BatchName;

    /// <summary>
    /// BatchNameMissesNumberException constructor.
    /// </summary>
    /// <param name="batchName">Invalid batch name.</param>
    public BatchNameMissesNumberException(string batchName)
    {
      BatchName = batchName;
    }
  }



  /// <summary>
  /// Indicates that the current batch does not contain any document.
  /// </summary>
  public class BatchEmptyException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return JobBaseManager.Properties.Resources.BatchEmpty_Error;
      }
    }

    /// <summary>
    /// BatchEmptyException constructor.
    /// </summary>
    public BatchEmptyException() : base()
    {
    }
  }



  /// <summary>
  /// Indicates that the batch could not be opened.
  /// </summary>
  public class BatchOpenningException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        if (InnerException != null) { return InnerException.Message; } else { return string.Empty; }
      }
    }

    /// <summary>
    /// BatchOpenningException constructor.
    /// </summary>
    public BatchOpenningException(Exception inner) : base(null, inner)
    {
    }
  }



  /// <summary>
  /// Indicates that no current document could be acquired.
  /// </summary>
  public class NoCurrentDocumentException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return JobBaseManager.Properties.Resources.DocumentNoCurrent_Error;
      }
    }

    /// <summary>
    /// NoCurrentDocumentException constructor.
    /// </summary>
    public NoCurrentDocumentException() : base()
    {
    }
  }



  /// <summary>
  /// Indicates that a document with the given number does already exist.
  /// </summary>
  public class DocumentExistsException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.DocumentAlreadyExists_Error, DocumentNumber);
      }
    }

    /// <summary>
    /// Wanted document number.
    /// </summary>
    public readonly int DocumentNumber;

    /// <summary>
    /// DocumentExistsException constructor.
    /// </summary>
    /// <param name="number">Wanted document number.</param>
    public DocumentExistsException(int number)
    {
      DocumentNumber = number;
    }
  }



  /// <summary>
  /// Indicates that a document with the given number does not exist.
  /// </summary>
  public class DocumentNotFoundException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.DocumentNotFound_Error, DocumentName);
      }
    }

    /// <summary>
    /// Wanted document name (for HIA12 document number).
    /// </summary>
    public readonly string DocumentName;

    /// <summary>
    /// DocumentNotFoundException constructor.
    /// </summary>
    /// <param name="documentName">Wanted document name.</param>
    public DocumentNotFoundException(string documentName)
    {
      DocumentName = documentName;
    }
  }



  /// <summary>
  /// Indicates that a page with the given number does not exist in the given document.
  /// </summary>
  public class PageNotFoundException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.PageNotFound_Error, PageNumber, DocumentName);
      }
    }

    /// <summary>
    /// Wanted page number.
    /// </summary>
    public readonly int PageNumber;

    /// <summary>
    /// Wanted document name (for HIA12 document number).
    /// </summary>
    public readonly string DocumentName;

    /// <summary>
    /// PageNotFoundException constructor.
    /// </summary>
    /// <param name="documentName">Wanted document name (for HIA12 document number).</param>
    /// <param name="pageNumber">Wanted page number.</param>
    public PageNotFoundException(string documentName, int pageNumber)
    {
      PageNumber = pageNumber;
      DocumentName = documentName;
    }
  }



  /// <summary>
  /// Indicates that a page number is too small.
  /// </summary>
  public class PageNumberTooSmallException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.PageNumberTooSmall_Error, MinimumPageNumber);
      }
    }

    /// <summary>
    /// Too small but wanted page number.
    /// </summary>
    public readonly int PageNumber;

    /// <summary>
    /// Minimum needed page number.
    /// </summary>
    public readonly int MinimumPageNumber;

    /// <summary>
    /// PageNumberTooSmallException constructor.
    /// </summary>
    /// <param name="pageNumber">Page number that was too small.</param>
    /// <param name="minimumPageNumber">Minimum needed page number.</param>
    public PageNumberTooSmallException(int pageNumber, int minimumPageNumber)
    {
      PageNumber = pageNumber;
      MinimumPageNumber = minimumPageNumber;
    }
  }



  /// <summary>
  /// Indicates that a page could not be saved.
  /// </summary>
  public class PageSaveException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.PageSaveFailed_Error, PageNumber, DocumentName, InnerException.Message);
      }
    }

    /// <summary>
    /// Name of document to which the given page belongs.
    /// </summary>
    public readonly string DocumentName;

    /// <summary>
    /// Page number of page that could not be saved.
    /// </summary>
    public readonly int PageNumber;

    /// <summary>
    /// PageSaveException constructor.
    /// </summary>
    /// <param name="docName">Name of document to whcih the page belongs.</param>
    /// <param name="pageNumber">Page number that was tried to save.</param>
    /// <param name="inner">Initial cause exception.</param>
    public PageSaveException(string docName, int pageNumber, Exception inner) : base(null, inner)
    {
      DocumentName = docName;
      PageNumber = pageNumber;
    }
  }



  /// <summary>
  /// Indicates that a file could not be imported.
  /// </summary>
  public class ImageImportException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return ErrorMessage ?? string.Empty;
      }
    }

    /// <summary>
    /// Error Message
    /// </summary>
    public readonly string ErrorMessage;

    /// <summary>
    /// List of image which failed to import due to some reason.
    /// </summary>
    public readonly System.Collections.Generic.SortedList<string, string> FailedImportImages =
                                          new System.Collections.Generic.SortedList<string, string>();

    /// <summary>
    /// List of image which sheet/single pages which can't be cut.
    /// </summary>
    public readonly System.Collections.Generic.SortedList<string, string> UncuttableImages =
                                         new System.Collections.Generic.SortedList<string, string>();

    /// <summary>
    /// ImageImportException constructor.
    /// </summary>
    /// <param name="NotImportImages">List of images which failed to import</param>
    /// <param name="ImportedImages">List of images failed to cut</param>
    /// <param name="errorMessage">Error Message</param>
    public ImageImportException(System.Collections.Generic.SortedList<string, string> NotImportImages,
                                System.Collections.Generic.SortedList<string, string> ImportedImages, string errorMessage)
    {
      FailedImportImages = NotImportImages;
      UncuttableImages = ImportedImages;
      ErrorMessage = errorMessage;
    }
  }

  /// <summary>
  /// Indicates that a document could not be saved.
  /// </summary>
  public class DocumentSaveException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.DocumentSaveFailed_Error, DocumentName, InnerException.Message);
      }
    }

    /// <summary>
    /// Name of document that could not be saved.
    /// </summary>
    public readonly string DocumentName;

    /// <summary>
    /// DocumentSaveException constructor.
    /// </summary>
    /// <param name="docName">Name of document.</param>
    /// <param name="inner">Exception that caused the save operation to fail.</param>
    public DocumentSaveException(string docName, Exception inner) : base(null, inner)
    {
      DocumentName = docName;
    }
  }



  /// <summary>
  /// Indicates that a new job could not be created.
  /// </summary>
  public class JobCreatingException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return ExceptionMessage;
      }
    }

    private readonly string ExceptionMessage;

    /// <summary>
    /// JobCreatingException constructor.
    /// </summary>
    /// <param name="strExceptionMessage">Message of exceptin.</param>
    public JobCreatingException(string strExceptionMessage)
    {
      ExceptionMessage = strExceptionMessage;
    }
  }



  /// <summary>
  /// Indicates that a job could not be opened.
  /// </summary>
  public class JobOpenningException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        if (InnerException != null) { return InnerException.Message; } else { return string.Empty; }
      }
    }

    /// <summary>
    /// JobOpenningException constructor.
    /// </summary>
    public JobOpenningException(Exception inner) : base(null, inner)
    {
    }
  }



  /// <summary>
  /// Indicates that no job is loaded.
  /// </summary>
  public class JobNotOpenedException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return JobBaseManager.Properties.Resources.JobNotOpened_Error;
      }
    }

    /// <summary>
    /// JobNotOpenedException constructor.
    /// </summary>
    public JobNotOpenedException() : base()
    {
    }
  }



  /// <summary>
  /// Indicates that the job name of a new job to create is null.
  /// </summary>
  public class JobNameNullException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return JobBaseManager.Properties.Resources.JobNameEmpty_Error;
      }
    }

    /// <summary>
    /// JobNameNullException constructor.
    /// </summary>
    public JobNameNullException() : base()
    {
    }
  }



  /// <summary>
  /// Indicates that the job name of a new job to create is empty.
  /// </summary>
  public class JobNameEmptyException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return JobBaseManager.Properties.Resources.JobNameEmpty_Error;
      }
    }

    /// <summary>
    /// JobNameEmptyException constructor.
    /// </summary>
    public JobNameEmptyException() : base()
    {
    }
  }



  /// <summary>
  /// Indicates that the name of the current job exceeds its system limits.
  /// </summary>
  public class JobNameTooLongException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return JobBaseManager.Properties.Resources.JobNameTooLong_Error;
      }
    }

    /// <summary>
    /// JobNameTooLongException constructor.
    /// </summary>
    /// <param name="cause">Cause of this exception.</param>
    public JobNameTooLongException(Exception cause) : base(null, cause)
    {
    }
  }



  /// <summary>
  /// Indicates that the job name of a new job to create contains one or more invalid characters.
  /// </summary>
  public class JobNameInvalidException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.JobNameInvalidChar_Error, InvalidChar);
      }
    }

    /// <summary>
    /// Job name that was found to be invalid.
    /// </summary>
    public readonly string JobName;

    /// <summary>
    /// Character that is not allowed.
    /// </summary>
    public readonly char InvalidChar;

    /// <summary>
    /// JobNameInvalidException constructor.
    /// </summary>
    /// <param name="jobName">Invalid job name.</param>
    /// <param name="invalidChar">Invalid character.</param>
    public JobNameInvalidException(string jobName, char invalidChar)
    {
      JobName = jobName;
      InvalidChar = invalidChar;
    }
  }



  /// <summary>
  /// Indicates that the job does not exist.
  /// </summary>
  public class JobNotFoundException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.JobNotFound_Error, JobName);
      }
    }

    /// <summary>
    /// Unknown job name.
    /// </summary>
    public readonly string JobName;

    /// <summary>
    /// JobNotFoundException constructor.
    /// </summary>
    /// <param name="jobName">Name of job that does not exist.</param>
    public JobNotFoundException(string jobName)
    {
      JobName = jobName;
    }
  }



  /// <summary>
  /// Indicates that a job delete was requested, but the job was not empty.
  /// </summary>
  public class JobNotEmptyException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.JobNotEmpty_Error, JobName);
      }
    }

    /// <summary>
    /// Name of job to delete.
    /// </summary>
    public readonly string JobName;

    /// <summary>
    /// JobNotEmptyException constructor.
    /// </summary>
    /// <param name="jobName">Name of job that could not be deleted.</param>
    public JobNotEmptyException(string jobName)
    {
      JobName = jobName;
    }
  }



  /// <summary>
  /// Indicates that the wanted job does not contain any batches.
  /// </summary>
  public class NoBatchAvailableException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.BatchNoneAvailable_Error);
      }
    }

    /// <summary>
    /// NoBatchAvailableException constructor.
    /// </summary>
    public NoBatchAvailableException() : base()
    {
    }
  }



  /// <summary>
  /// Indicates that a new batch could not be created, because one with the same name already exists.
  /// </summary>
  public class BatchExistsException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.BatchAlreadyExists_Error, BatchName);
      }
    }

    // Member fields
    /// <summary>
    /// Name of batch that does already exist.
    /// </summary>
    public readonly string BatchName;

    /// <summary>
    /// BatchExistsException constructor.
    /// </summary>
    /// <param name="batchName">New batch name that does already exist.</param>
    public BatchExistsException(string batchName)
    {
      BatchName = batchName;
    }
  }



  /// <summary>
  /// Indicates that a batch with the given name does not exist.
  /// </summary>
  public class BatchNotFoundException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.BatchNotFound_Error, BatchName);
      }
    }

    // Member field
    /// <summary>
    /// Name of batch that does not exist.
    /// </summary>
    public readonly string BatchName;

    /// <summary>
    /// BatchNotFoundException constructor.
    /// </summary>
    /// <param name="batchName">Name of a batch that was not found.</param>
    public BatchNotFoundException(string batchName)
    {
      BatchName = batchName;
    }
  }



  /// <summary>
  /// Indicates that an action was called that requires a batch to be opened, but no batch is currently opened.
  /// </summary>
  public class NoBatchOpenedException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return JobBaseManager.Properties.Resources.BatchNoneOpened_Error;
      }
    }

    /// <summary>
    /// NoBatchOpenedException constructor.
    /// </summary>
    public NoBatchOpenedException() : base()
    {
    }
  }



  /// <summary>
  /// Indicates that the thumbnail could not be created.
  /// </summary>
  public class ThumbnailCreateFailedException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.ThumbnailCreateFailed_Error, LastError);
      }
    }

    /// <summary>
    /// Error message.
    /// </summary>
    public readonly string LastError;

    /// <summary>
    /// ThumbnailCreateFailedException constructor.
    /// </summary>
    /// <param name="lastError">Last error message.</param>
    public ThumbnailCreateFailedException(string lastError)
    {
      LastError = lastError;
    }
  }



  /// <summary>
  /// Indicates that the thumbnail could not be loaded.
  /// </summary>
  public class ThumbnailLoadFailedException : System.Exception
  {
    /// <summary>
    /// Exception message.
    /// </summary>
    public override string Message
    {
      get
      {
        return string.Format(JobBaseManager.Properties.Resources.ThumbnailLoadFailed_Error, LastError);
      }
    }

    /// <summary>
    /// Error message.
    /// </summary>
    public readonly string LastError;

    /// <summary>
    /// ThumbnailLoadFailedException constructor.
    /// </summary>
    /// <param name="lastError">Last error message.</param>
    public ThumbnailLoadFailedException(string lastError)
    {
      LastError = lastError;
    }
  }
}  // namespace WelraNia.UI.Common.JobBaseManager.Exceptions
