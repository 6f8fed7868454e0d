/*
 * Mutable progress record passed from an image editing operation to the code running it in the
 * background. It holds a percentage, status text, page position, and completion, cancel and error
 * flags. The properties are plain field wrappers with no validation or locking, so any
 * coordination between the writer and its readers is up to the caller.
 */
namespace WelraNia.Common
{
    /// <summary>
    /// Defines a ProgressReport class that lets the image editing class communicate its
    /// progress to the class running it in the background. It's similar to a BackgroundWorker's
    /// ProgressChangedEventArgs class.
    /// </summary>
    public class ProgressReport
    {
        private int m_bPercentageComplete;
        private bool m_bCompleted;
        private string m_strStatus;
        private bool m_bUserCanceled;
        private int m_nPageCount;
        private int m_nCurrentPage;
        private bool m_bError;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ProgressReport()
        {
            // Error is not assigned here and starts false from the field default.
            this.PercentageComplete = 0;
            this.Completed = false;
            this.Status = string.Empty;
            this.UserCanceled = false;
            this.PageCount = 0;
            this.CurrentPage = 0;
        }

        #region Properties

        /// <summary>
        /// There is no range check: values outside 0 to 100 are stored as given.
        /// </summary>
        public int PercentageComplete
        {
            get { return this.m_bPercentageComplete; }
            set { this.m_bPercentageComplete = value; }
        }

        public bool Completed
        {
            get { return this.m_bCompleted; }
            set { this.m_bCompleted = value; }
        }

        public string Status
        {
            get { return this.m_strStatus; }
            set { this.m_strStatus = value; }
        }

        public bool UserCanceled
        {
            get { return this.m_bUserCanceled; }
            set { this.m_bUserCanceled = value; }
        }

        /// <summary>
        /// PageCount and CurrentPage are independent; nothing keeps CurrentPage within PageCount.
        /// </summary>
        public int PageCount
        {
            get { return this.m_nPageCount; }
            set { this.m_nPageCount = value; }
        }

        public int CurrentPage
        {
            get { return this.m_nCurrentPage; }
            set { this.m_nCurrentPage = value; }
        }

        public bool Error
        {
            get { return this.m_bError; }
            set { this.m_bError = value; }
        }


        #endregion
    }
}
