using System;



namespace WelraNia.UI.Common.JobBaseManager.Events
{
  /// <summary>
  /// Event indicating that a job was created.
  /// </summary>
  public class JobCreatedEventArgs : EventArgs
  {
    /// <summary>
    /// Newly created job.
    /// </summary>
    public readonly JobBase Job;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="job">Newly created job.</param>
    public JobCreatedEventArgs(JobBase job)
    {
      Job = job;
    }
  }



  /// <summary>
  /// Event indicating that a job was deleted.
  /// </summary>
  public class JobDeletedEventArgs : EventArgs
  {
    /// <summary>
    /// Name of deleted job.
    /// </summary>
    public readonly string JobName;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="jobName">Name of deleted job.</param>
    public JobDeletedEventArgs(string jobName)
    {
      JobName = jobName;
    }
  }
}
