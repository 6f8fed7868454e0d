using System;
using System.Diagnostics;
using System.ServiceProcess;

using Galtarix.SAL.Common;

namespace Galtarix.SAL.Server
{
    /// <summary>
    /// The Windows service "KSALicenseService": starts the license server (SALicSvr) with Remoting
    /// and WCF on OnStart and stops it on OnStop. The start arguments "-port:&lt;n&gt;" and
    /// "-wcfport:&lt;n&gt;" take other ports than 2424 (Remoting) and 3581 (WCF).
    /// </summary>
    public class SAService : ServiceBase
    {
        private SALicSvr m_oLicSvr;

        public SAService()
        {
            ServiceName = "KSALicenseService";
        }

        protected override void OnStart(string[] args)
        {
            SALicSvr oLicSvr = new SALicSvr();
            oLicSvr.Init(GetOptions(args));
            oLicSvr.Start();
            m_oLicSvr = oLicSvr;
            SAEventLogger.WriteToEventLog(SAServiceResource.ServiceStarted, EventLogEntryType.Information);
        }

        protected override void OnStop()
        {
            if (m_oLicSvr == null)
                return;
            try
            {
                m_oLicSvr.Stop();
                SAEventLogger.WriteToEventLog(SAServiceResource.ServiceStopped, EventLogEntryType.Information);
            }
            catch (Exception e)
            {
                SAEventLogger.WriteErrorToEventLog(SAServiceResource.ERR_CouldNotStopService + e.Message);
            }
            m_oLicSvr = null;
        }

        /// <summary>
        /// The server's options: a standalone server serving both Remoting and WCF, on the ports
        /// that the arguments name.
        /// </summary>
        internal static SALicSvrOptions GetOptions(string[] args)
        {
            SALicSvrOptions opts = new SALicSvrOptions();
            opts.ServerType = eSALicSvrType.STANDALONE;
            opts.WcfServerType = eSALLicSvrWcfType.BOTH;
            opts.LegacyServerPort = SALicSvr.DEFAULT_PORT;
            opts.WcfServerPort = SALicSvr.WCF_DEFAULT_PORT;
            foreach (string arg in args ?? new string[0])
            {
                if (arg.StartsWith("-port:"))
                    opts.LegacyServerPort = int.Parse(arg.Substring("-port:".Length));
                else if (arg.StartsWith("-wcfport:"))
                    opts.WcfServerPort = int.Parse(arg.Substring("-wcfport:".Length));
            }
            return opts;
        }

        public void DebugStart(string[] args)
        {
            OnStart(args);
        }

        public void DebugStop()
        {
            OnStop();
        }
    }
}
