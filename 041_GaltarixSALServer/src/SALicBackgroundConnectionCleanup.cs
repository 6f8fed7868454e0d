using System;

using Galtarix.SAL.Common;

namespace Galtarix.SAL.Server
{
    /// <summary>
    /// Runs a background thread that regularly cleans up dead connections.
    /// </summary>
    internal class SALicBackgroundConnectionCleanup : SABackgroundWorker
    {
        private SALicInterface m_oLicInf;

        /// <summary>
        /// Ctor.
        /// </summary>
        internal SALicBackgroundConnectionCleanup(SALicInterface oLicInf, TimeSpan oDelayTime) : base(oDelayTime, System.Threading.ThreadPriority.Normal)
        {
            this.m_oLicInf = oLicInf;
            OnStart();
        }

        /// <summary>
        /// Handles exceptions in the cleanup thread
        /// </summary>
        protected override void HandleException(Exception oException)
        {
        }

        protected override string GetBackgroundThreadName()
        {
            return "License Server Connection Cleanup";
        }

        protected override bool DoWork()
        {
            m_oLicInf.LicConnectionCleanup();
            return false;
        }
    }
}
