using System;

using Galtarix.SAL.Common;
using SALicImpLib = Galtarix.SAL.SALicImpLib;

namespace Galtarix.SAL.Server
{
    /// <summary>
    /// Runs a background thread flushing  network caches regularly
    /// </summary>
    internal class SALicBackgroundFlusher: SABackgroundWorker
    {
        private SALicImpLib.CLicInterfaceImpClass m_oImp;
            
        /// <summary>
        /// Ctor.
        /// </summary>
        internal SALicBackgroundFlusher(SALicImpLib.CLicInterfaceImpClass oImp, TimeSpan oDelayTime) : base(oDelayTime, System.Threading.ThreadPriority.Normal)
        {
            this.m_oImp = oImp;
            OnStart();
        }

        /// <summary>
        /// Handles exceptions in the flushing thread
        /// </summary>
        protected override void HandleException(Exception oException)
        {
        }

        protected override string GetBackgroundThreadName()
        {
            return "License Server Background Flusher";
        }

        protected override bool DoWork()
        {
            m_oImp.BackgroundFlush();
            return false;
        }
    }
}
