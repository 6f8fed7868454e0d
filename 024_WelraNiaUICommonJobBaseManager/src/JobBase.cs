using System;
using System.Collections.Generic;

namespace WelraNia.UI.Common.JobBaseManager
{
    /// <summary>
    /// This class may be used to access a job that is either opened
    /// or has been saved in the filed. The class is especially useful for the 
    /// saved jobs as it gives the ability to get properties of
    /// saved jobs and batches with out actually opening them.
    /// However, actual work is only performed on opened jobs.
    /// At any instance only one job may be opened, attempt to create
    /// multiple jobs should be detected by the host application and only one 
    /// of these should be allowed to open.
    /// </summary>
    /// <remarks>This class is not intended for use or concreate job management. 
    /// It defines API set that is common across different job managers
    /// and as such should not be overriden. The use of virtual
    /// methods is to allow overriding instead of implementing.
    /// This will allow the host application to have 1 object all the logic
    /// specific for a job management solution.
    /// </remarks>
    public class JobBase
    {
        private String m_UserName = string.Empty;
        private bool m_Opened = false;
        private String m_Name = string.Empty;
        private List<BatchBase> m_Batches = new List<BatchBase>();
        private BatchBase m_CurrentBatch = null;
        private System.DateTime m_LastWriteTime;
        private int m_BatchCount;

        ~JobBase()
        {
        }

        /// <summary>
        /// Gets a boolean value that denotes if the job is currently opened.
        /// </summary>
        public bool IsOpened
        {
            get { return m_Opened; }
            set { m_Opened = value; }
        }
        /// <summary>
        /// Gets the name of the job. 
        /// </summary>
        public String Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Gets the name of the user that has opened the job.
        /// The value is Empty for the jobs that are not currently opened.
        /// </summary>
        public String UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        /// <summary>
        /// Gets or sets all the batches in the job.
        /// </summary>
        public virtual List<BatchBase> Batches
        {
            get { return m_Batches; }
            set { m_Batches = value; }
        }

        /// <summary>
        /// Gets or sets the current batch - either opened or not. A client application may use
        /// this property to keep track of the last user accessed batch. As the implementation of the JobBase
        /// does not require any knowlegde of the current batch, this is not set by the base class.
        /// </summary>
        public virtual BatchBase CurrentBatch
        {
            get { return m_CurrentBatch; }
            set { m_CurrentBatch = value; }
        }
        /// <summary>
        /// Gets the name of the current batch in the job.
        /// </summary>
        public String CurrentBatchName
        {
            get
            {
                if (m_CurrentBatch != null)
                {
                    return m_CurrentBatch.Name;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public DateTime LastWriteTime
        {
            get { return m_LastWriteTime; }
            set { m_LastWriteTime = value; }
        }

        public int BatchCount
        {
            get
            {
                if (m_Opened)
                {
                    return m_Batches.Count;
                }

                return m_BatchCount;
            }

            set
            {
                m_BatchCount = value;
            }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public JobBase() { }

        /// <summary>
        /// Constructor for this class, initializes the job by name
        /// </summary>
        /// <param name="jobName">Name of the job</param>
        public JobBase(String jobName)
        {
            m_Opened = false;
            m_Name = jobName;
            m_UserName = string.Empty;
            m_Batches = new List<BatchBase>();
            m_CurrentBatch = null;
        }

        /// <summary>
        /// Opens the job for the specified user
        /// </summary>
        /// <param name="userName">Name of the user who is opening the job.</param>
        public virtual void Open(String userName)
        {
            m_Opened = true;
            m_UserName = userName;
        }

        /// <summary>
        /// Closes the opened job. If the job is not currently opened, 
        /// this method does not do anything.
        /// </summary>
        public virtual void Close()
        {
            if (m_Opened)
            {
                m_Opened = false;
                m_UserName = string.Empty;
            }
        }

        /// <summary>
        /// Opens the specified batch
        /// </summary>
        /// <param name="batchName">Name of the batch to open.</param>
        public virtual void OpenBatch(String batchName)
        {
            // do nothing here; override in concrete implementation
        }

        public virtual void OpenBatch(String batchName, bool cleanup)
        {
            // do nothing here; override in concrete implementation
        }

        /// <summary>
        /// Closes the specified batch. If the batch is not currently opened, this
        /// method does not do anything.
        /// </summary>
        /// <param name="batchName">Name of the batch to close.</param>
        /// <param name="saveChanges">A boolean value to control if the changes in the batch
        /// should be saved or dischared.</param>
        public virtual void CloseBatch(String batchName, bool saveChanges)
        {
            // do nothing here; override in concrete implementation
        }

        /// <summary>
        /// Gets the batch object by name. The batch may be that of an existing 
        /// saved batch or be a newly created one in this job.
        /// </summary>
        /// <param name="batchName">Name of the batch to search in this job.</param>
        /// <returns><see cref="BatchBase"/> if found; null otherwise.</returns>
        public virtual BatchBase GetBatch(String batchName)
        {
            // simply iterator over you collecton and get the batch by name
            foreach (BatchBase batch in m_Batches)
            {
                if (string.Compare(batch.Name, batchName, true) == 0)
                {
                    return batch;
                }
            }
            return null;
        }

        /// <summary>
        /// Determines if a batch by the specified name exits in the job.
        /// Note that only the saved batches that have been deleted would not be available
        /// in the job i.e. <see cref="JobBase.Batches"/> may not contain a batch of
        /// that name.
        /// </summary>
        /// <param name="batchName">Name of the batch to search.</param>
        /// <returns>True if exists; false otherwise.</returns>
        public virtual bool BatchExists(String batchName)
        {
            return GetBatch(batchName) != null;
        }

        /// <summary>
        /// Renames the specified batch
        /// </summary>
        /// <param name="currentBatchName">Name of the batch to rename.</param>
        /// <param name="newBatchName">Name to be set as the new name for the batch.</param>
        public virtual void RenameBatch(String currentBatchName, String newBatchName)
        {
            // nothing to do here
        }

        /// <summary>
        /// Adds a batch to the job. After successful call
        /// <see cref="JobBase.Batches"/> will contain the specified batch.
        /// </summary>
        /// <param name="batch">The <see cref="BatchBase"/> to be added.</param>
        public virtual void AddBatch(BatchBase batch)
        {
            int i = m_Batches.Count - 1;

            for (; i >= 0; i--)
            {
                BatchBase x = m_Batches[i];

                if (0 > string.Compare(x.Name, batch.Name))
                {
                    break;
                }
            }

            m_Batches.Insert(i + 1, batch);
        }

        /// <summary>
        /// Deletes the specified batch; the batch may be in either
        /// opened or close state.
        /// </summary>
        /// <param name="batchName">Name of the batch that is to be deleted.</param>
        public virtual void DeleteBatch(String batchName)
        {
            BatchBase batch = GetBatch(batchName);

            if (batch == null)
            {
                return;
            }

            if (batch == m_CurrentBatch)
            {
                m_CurrentBatch = null;
            }

            m_Batches.Remove(batch);
            batch.Delete();

        }

        /// <summary>
        /// Tries to repair the specified batch.
        /// </summary>
        /// <param name="batchName">Name of the batch to be repaired.</param>
        virtual public void RepairBatch(String batchName)
        {
            BatchBase batch = GetBatch(batchName);
            if (batch != null)
            {
                batch.TryRestore();
            }
        }

        public void SelectBatches(List<string> batchNames)
        {
            // nothing to do here
        }

        public void UnselectBatches(List<string> batchNames)
        {
            // nothing to do here
        }

        public void DeleteBatches(List<string> batchNames)
        {
            // nothing to do here
        }
    }
}
