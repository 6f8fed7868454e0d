using System;
using System.Collections.Generic;



namespace WelraNia.UI.Common.JobBaseManager.Events
{
  /// <summary>
  /// Event indicating that a batch was created.
  /// </summary>
  public class BatchCreatedEventArgs : EventArgs
  {
    /// <summary>
    /// Newly created batch.
    /// </summary>
    public readonly BatchBase Batch;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="batch">Newly created batch.</param>
    public BatchCreatedEventArgs(BatchBase batch)
    {
      Batch = batch;
    }
  }



  /// <summary>
  /// Event indicating that a batch was deleted.
  /// </summary>
  public class BatchDeletedEventArgs : EventArgs
  {
    /// <summary>
    /// Name of deleted batch.
    /// </summary>
    public readonly string BatchName;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="batchName">Name of deleted batch.</param>
    public BatchDeletedEventArgs(string batchName)
    {
      BatchName = batchName;
    }
  }



  /// <summary>
  /// Event indicating that the list with all batches was updated.
  /// </summary>
  public class BatchesRefreshedEventArgs : EventArgs
  {
    /// <summary>
    /// List with all batches that are in the job, but which are not yet in the TaskList table.
    /// (New batches.)
    /// </summary>
    public readonly List<BatchBase> NewBatches;

    /// <summary>
    /// List with all names of batches that are in the TaskList table, but which are not yet in the job folder.
    /// (Deleted/renamed batches.)
    /// </summary>
    public readonly List<string> DeletedBatches;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="newBatches">List with all new batches.</param>
    /// <param name="deletedBatches">List with all deleted batches.</param>
    public BatchesRefreshedEventArgs(List<BatchBase> newBatches, List<string> deletedBatches)
    {
      NewBatches = newBatches;
      DeletedBatches = deletedBatches;
    }
  }



  /// <summary>
  /// Event indicating that the status of a batch has changed.
  /// </summary>
  public class BatchStatusChangedEventArgs : EventArgs
  {
    /// <summary>
    /// Batch whose status has changed.
    /// </summary>
    public readonly BatchBase Batch;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="batch">Batch whose status has changed.</param>
    public BatchStatusChangedEventArgs(BatchBase batch)
    {
      Batch = batch;
    }
  }
}
