/*
 * Serves license requests from remote clients over .NET remoting and WCF, sharing one
 * CLicInterfaceImpClass instance among all of them. Each client connection gets a numeric key, and
 * each client session gets an SALicHost that may be shared with other sessions. Init must run
 * after construction: it starts the imp, stamps a new boot GUID and starts the flusher and cleanup
 * workers. Shutdown stops those workers before it releases the imp. Clients get a key from
 * GetLicSrvKey, then pass that key and the boot GUID to Execute, which forwards the call to the
 * SALicConnection. Failures return to the client as SOAP-serialized exception bytes instead of
 * being thrown.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.ServiceModel;

using Galtarix.SAL.Inf;
using Galtarix.SAL.Common;
using KSALicSrvBaseLib = ACLicInf;
using KSALicBaseLib = ACLicInf;
using SALicImpLib = Galtarix.SAL.SALicImpLib;

namespace Galtarix.SAL.Server
{
    /// <summary>
    /// This is the main interface class, that abstracts the remoting intricacies. 
    /// It also maintains a hash table of license server hosts. This means that when a client first connects, a license server host is created, and kept around to be reused for consecutive connections.
    /// </summary>
    [ServiceBehavior(Namespace = "sal.galtarix.com", InstanceContextMode = InstanceContextMode.Single)]
    public class SALicInterface : MarshalByRefObject, Galtarix.SAL.Inf.ISALicInterface, ACLicInf.ILicInterface
    {
        /// <summary>
        /// Creates the imp. A failure is passed to WrapLicSrvException, which always throws, so the
        /// constructor fails with the fixed code and the client response taken from the original
        /// error.
        /// </summary>
        internal SALicInterface()
        {
            try
            {
                m_oImp = new Galtarix.SAL.SALicImpLib.CLicInterfaceImpClass();
            }
            catch (System.Exception oException)
            {
                SALicInterface.WrapLicSrvException(this, oException, m_oImp, 0x232A);
            }
        }

        /// <summary>
        /// Initializes and configures this object.
        /// Must be called after the constructor and before the object is served to external clients.
        /// </summary>
        /// <param name="bIsStandaloneServer">
        /// Specifies whether the license server is a standalone server (true) or embedded within Galtarix SAL and Galtarix SAL host process (false).
        /// </param>
        /// <param name="nMaxSessionNonEnterprise">
        /// Specifies the maximum number of concurrent SAL sessions for non-Enterprise licenses.
        /// If this parameter is less than 1 then no license manager limit is imposed.
        /// </param>
        public void Init(bool bIsStandaloneServer, int nMaxSessionNonEnterprise)
        {
            // Restarts connection keys at zero and makes a new boot GUID. Clients that still hold
            // keys from an earlier run send the old GUID, and Execute then rejects them as having
            // an invalid key.
            m_lLicConnHashKey = 0;
            m_oBootGuid       = Guid.NewGuid();
            m_bIsStandaloneServer = bIsStandaloneServer;
            m_nMaxSessionsNonEnterprise = nMaxSessionNonEnterprise;
            try
            {
                this.m_oImp.Init();
            }
            catch (Exception exception)
            {
                ThrowLicSrvException(this, exception, m_oImp);                
            }
            finally
            {
                // This runs in the finally block, so both workers start even when m_oImp.Init
                // throws. The flusher repeats every five minutes and the dead-connection sweep
                // every two minutes.
                this.m_oFlusher = new SALicBackgroundFlusher(this.m_oImp, TimeSpan.FromMinutes(5));
                this.m_oLicConnCleanup = new SALicBackgroundConnectionCleanup(this, TimeSpan.FromMinutes(2));
            }
        }

        /// <summary>
        /// The workers stop before the imp is disposed, because both of them call into m_oImp or
        /// into this object. The COM wrapper is released only when the imp really is a COM object.
        /// </summary>
        internal void Shutdown()
        {
            if (m_oFlusher != null)
            {
                m_oFlusher.OnStop();
                m_oFlusher = null;
            }

            if (m_oLicConnCleanup != null)
            {
                m_oLicConnCleanup.OnStop();
                m_oLicConnCleanup = null;
            }

            DebugConnections();

            if (m_oImp != null)
            {
                m_oImp.Dispose();
                if (Marshal.IsComObject(m_oImp))
                {
                    Marshal.ReleaseComObject(m_oImp);
                }
                m_oImp = null;
            }
        }

        /// <summary>
        /// Returning null gives this remoting object an infinite lease, so it is not collected
        /// while clients still hold references to it.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Returns the host registered under the session's key string, or creates one and registers
        /// it. The lock is the SyncRoot of the connection table; every method that reads or changes
        /// m_oHostHash takes this same lock. If CreateOrShareLicHost throws, for example when the
        /// session limit is exceeded, nothing is added.
        /// </summary>
        internal SALicHost GetLicHost(SALicSession oSession)
        {
            SALicHost oLicHost = null;

            lock (m_oLicConnHash.SyncRoot)
            {
                if (!this.m_oHostHash.Contains(oSession.ToString()))
                {
                    oLicHost = CreateOrShareLicHost(oSession);
                    m_oHostHash.Add(oSession.ToString(), oLicHost);
                }
                else
                {
                    oLicHost = (SALicHost)this.m_oHostHash[oSession.ToString()];
                }
            }

            return oLicHost;
        }

        /// <summary>
        /// Decides whether a new session can reuse an existing host. Sharing needs a Merge session
        /// with instance 0 and no cluster or user. It counts the matching hosts for the same
        /// machine (ignoring case) to apply the non-Enterprise session limit. Trace: the first
        /// request "PC:3:0:Merge" finds nothing, so it creates host H and also stores H under
        /// "PC:0:0:Merge"; GetLicHost then adds "PC:3:0:Merge". A later "PC:5:0:Merge" finds both
        /// keys, so the count is 2 minus 1, which is 1. It does not reuse H and instead creates a
        /// new host, checking the limit with a count of 1.
        /// </summary>
        private SALicHost CreateOrShareLicHost(SALicSession oSession)
        {
            bool isNotClusteredNorSecure = oSession.InstanceID == 0 && String.IsNullOrEmpty(oSession.ClusterID) && String.IsNullOrEmpty(oSession.User);
            bool shareAllowed = oSession.IsMerge && isNotClusteredNorSecure;

            SALicHost oLicHost = null;
            string strMergeSessionHostKey = "";
            string strSessionHostKey = "";
            bool bFoundMergeSessionHost = false;
            bool bFoundSessionHost = false;
            int nSessionCount = 0;

            // Only sessions that are not clustered and not user-bound are counted; other sessions
            // skip the count and the license limit entirely. For Merge requests, the loop also
            // remembers the first matching key with SessionID 0 (the merge alias) and the first
            // matching key with a nonzero SessionID.
            if (isNotClusteredNorSecure)
            {
                foreach (string strHostKey in this.m_oHostHash.Keys)
                {
                    var oSessionFromList = new SALicSession(strHostKey);
                    if (String.IsNullOrEmpty(oSessionFromList.ClusterID) && String.IsNullOrEmpty(oSessionFromList.User) && String.Compare(oSession.MachineName, oSessionFromList.MachineName, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        ++nSessionCount;
                        if (oSession.IsMerge)
                        {
                            if (oSessionFromList.SessionID == 0 && !bFoundMergeSessionHost)
                            {
                                bFoundMergeSessionHost = true;
                                strMergeSessionHostKey = strHostKey;
                            } 
                            else if (oSessionFromList.SessionID != 0 && !bFoundSessionHost)
                            {
                                strSessionHostKey = strHostKey;
                                bFoundSessionHost = true;
                            }
                        }
                    }
                }
            }

            // When both a merge alias and a session key were found, one of them is not counted,
            // because the alias added below is a second key for a host that is already counted.
            if (shareAllowed && bFoundMergeSessionHost)
            {
                if (bFoundSessionHost)
                    --nSessionCount;
                // A numbered Merge session reuses the merge-alias host only when no numbered
                // session host for that machine was found.
                if (oSession.SessionID != 0 && !bFoundSessionHost)
                    oLicHost = (SALicHost)this.m_oHostHash[strMergeSessionHostKey];
            }

            // A session-0 Merge request reuses the first numbered session host found, if there is
            // one.
            if (shareAllowed && oSession.SessionID == 0)
            {
                if (bFoundSessionHost)
                    oLicHost = (SALicHost)this.m_oHostHash[strSessionHostKey];
            }

            if (oLicHost == null)
            {
                // The limit is checked only when a brand-new host is about to be created. Reused
                // hosts never count against it.
                if (isNotClusteredNorSecure)
                    CheckLicenseIfExceededMaxSessions(nSessionCount);
                oLicHost = new SALicHost(m_oImp, oSession.ToString());
                // The first numbered Merge session on a machine also registers its host under the
                // alias "Machine:0:0:Merge", so that later session-0 Merge requests find and share
                // it.
                if (shareAllowed && oSession.SessionID != 0 && !bFoundMergeSessionHost && !bFoundSessionHost)
                {
                    string strMergeSessionKey;
                    strMergeSessionKey = string.Format("{0}:0:0:Merge", oSession.MachineName);
                    m_oHostHash.Add(strMergeSessionKey, oLicHost);
                }
            }
            return oLicHost;
        }

        /// <summary>
        /// Asks for an Enterprise or StandardEditionUpgrade license only once the non-Enterprise
        /// session count would be exceeded.
        /// </summary>
        private void CheckLicenseIfExceededMaxSessions(int nSessionCount)
        {
            if (ExceededMaxSessions(nSessionCount))
            {
                CheckEnterpriseOrStandardUpgradeLicense();
            }
        }

        /// <summary>
        /// Throws SA_ERROR_NO_ENTERPRISE_LICENSE unless at least one of the two licenses checks
        /// out. It is virtual, so a subclass can replace the check.
        /// </summary>
        protected virtual void CheckEnterpriseOrStandardUpgradeLicense()
        {
            if (!CheckLicense(Constants.SALicenseIds.Enterprise) && !CheckLicense(Constants.SALicenseIds.StandardEditionUpgrade))
            {
                throw new Galtarix.SAL.Inf.SALicSrvException(this, (int)KSALicSrvBaseLib.SALicSrvErrorEnum.SA_ERROR_NO_ENTERPRISE_LICENSE, Galtarix.SAL.Inf.SALicClientErrResponseEnum.SALicClientErrConnectException);
            }
        }

        /// <summary>
        /// The count includes the host about to be created. Example: with a maximum of 2 and 2
        /// existing matching hosts, 3 &gt; 2, so the limit is exceeded.
        /// </summary>
        private bool ExceededMaxSessions(int nSessionCount)
        {
            var exceeded = (nSessionCount + 1) > this.m_nMaxSessionsNonEnterprise;            
            return exceeded;
        }

        /// <summary>
        /// Returns true when CheckFeatureLicense does not throw. The count it writes back is
        /// ignored.
        /// </summary>
        private bool CheckLicense(Constants.SALicenseIds eLicense)
        {
            try
            {
                int nCount = 0;
                this.m_oImp.CheckFeatureLicense((int)eLicense, ref nCount);
                return true;
            }
            catch (Exception exception)
            {
                //Check for "feature not authorized"
                var salEx = TranslateToLicSrvException(this, exception, this.m_oImp);
                // Only "license out of range" and "feature not authorized" mean the license is
                // absent. Any other error rethrows the original exception, not the translated one.
                int err = salEx.Error;
                if (err == (int)KSALicSrvBaseLib.SALicSrvErrorEnum.SA_ERROR_LICENSEOUTOFRANGE ||
                    err == (int)KSALicSrvBaseLib.SALicSrvErrorEnum.SA_ERROR_FEATURE_NOT_AUTHORIZED)
                {
                    return false;
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Entry point for the cleanup worker. It holds the connection table's lock so that other
        /// callers cannot add or remove entries while the table is being enumerated.
        /// </summary>
        internal void LicConnectionCleanup()
        {
            lock (m_oLicConnHash.SyncRoot)
            {
                RemoveDeadConnections();
            }
        }

        /// <summary>
        /// Collects keys during the loop and removes them afterwards, because removing entries from
        /// a Hashtable during enumeration throws. Connections already disposed are dropped quietly.
        /// Connections idle for more than 20 minutes are logged as not properly disposed, disposed,
        /// and their host is released.
        /// </summary>
        private void RemoveDeadConnections()
        {
            var removeKeys = new ArrayList();
            string strDisposeErrors = string.Empty;
            foreach (DictionaryEntry licConn in m_oLicConnHash)
            {
                var oLicConn = (SALicConnection)licConn.Value;
                if (oLicConn.Disposed)
                {
                    removeKeys.Add(licConn.Key);
                }
                else if ((DateTime.Now - oLicConn.GetLastUsage()).TotalMinutes > 20)
                {
                    strDisposeErrors += oLicConn.ToString() + Environment.NewLine;
                    removeKeys.Add(licConn.Key);
                    var oSession = oLicConn.Session;
                    // Dispose runs before ClearUnusedHosts. ClearUnusedHosts counts only
                    // connections that are not marked Disposed when it decides whether the
                    // session's host is still in use.
                    oLicConn.Dispose();
                    ClearUnusedHosts(oSession);
                }
            }
            if (strDisposeErrors.Length > 0)
            {
                string strMessage = "The following connections were not properly disposed: " + Environment.NewLine + strDisposeErrors;
                SAEventLogger.WriteErrorToEventLog("SALicInterface.RemoveDeadConnections(): " + strMessage);
            }
            foreach (var removeLicConn in removeKeys)
            {
                m_oLicConnHash.Remove(removeLicConn);
            }
            DebugConnections();
        }

        private void DebugConnections()
        {
        }

        /// <summary>
        /// Called by client to initialize a connection to the license server. 
        /// </summary>
        /// <param name="strHost">Specifies the license host</param>
        /// <param name="strName">Specifies a name to identify the 'connection'.</param>
        /// <param name="lLicServerKey">The key to provide in all subsequent requests to this object</param>
        /// <returns>A byte array of the serialized exception object, or null if the operation was successful</returns>
        public byte[] GetLicSrvKey(string strHost, string strName, ref long lLicServerKey, ref Guid oBootGuid)
        {
            // Any failure, including the machine-name check and the session limit, is translated
            // to an SALicSrvException and returned serialized rather than thrown. The boot GUID is
            // written back before anything else.
            try
            {
                oBootGuid = m_oBootGuid;
                SALicSession oSession = new SALicSession(strHost);

                // A standalone server accepts only host keys naming this machine. It compares
                // against the DNS host name, falls back to the local host name if the lookup
                // throws, and ignores case.
                if (m_bIsStandaloneServer)
                {
                    string strMachineName = "";
                    try
                    {
                       strMachineName = Dns.GetHostEntry("").HostName;
                    }
                    catch (Exception)
                    {
                        strMachineName = Dns.GetHostName();
                    }

                    if (!oSession.MachineName.Equals(strMachineName, StringComparison.OrdinalIgnoreCase))
                    {
                        throw new Galtarix.SAL.Inf.SALicSrvException(this, (int)KSALicSrvBaseLib.SALicSrvErrorEnum.SA_ERROR_INVALID_SAL_LICENSE_SERVER, Galtarix.SAL.Inf.SALicClientErrResponseEnum.SALicClientErrConnectException);
                    }
                }
                
                SALicHost oLicHost = GetLicHost(oSession);
                SALicConnection oLicConn = new SALicConnection(m_oImp, oLicHost, oSession, strName);
                lock (m_oLicConnHash.SyncRoot)
                {
                    // An informational SA_ERROR_MAX_CONNS message is logged whenever the key
                    // counter is zero, which is the case for the first connection after Init.
                    if (0 == this.m_lLicConnHashKey)
                    {
                        Galtarix.SAL.Inf.SALicSrvException oLicSrvException = new Galtarix.SAL.Inf.SALicSrvException(this, 
                            (int)KSALicSrvBaseLib.SALicSrvErrorEnum.SA_ERROR_MAX_CONNS, Galtarix.SAL.Inf.SALicClientErrResponseEnum.SALicClientErrSuccess);
                        SAEventLogger.WriteToEventLog(oLicSrvException.Message, EventLogEntryType.Information);
                    }

                    // Stores the connection under the current counter value and hands that same
                    // value back. Example: with the counter at 5, the connection is stored under
                    // 5, the counter becomes 6, and the client receives 5.
                    m_oLicConnHash.Add(this.m_lLicConnHashKey, oLicConn);
                    this.m_lLicConnHashKey++;
                    lLicServerKey = this.m_lLicConnHashKey - 1;
                }
            }
            catch (System.Exception oException)
            {
                return SALicConnection.SerializeObject(TranslateToLicSrvException(this, oException, m_oImp));
            }
            return null;
        }


        /// <summary>
        /// Called by client to execute an operation on the license server (on behalf of the SAL).
        /// </summary>
        /// <param name="lLicServerKey">The key provided in GetLicSrvKey</param>
        /// <param name="eOperation">Specifies the operation (one of SALicOperation...)</param>
        /// <param name="oArgArray">The array of arguments to the operation</param>
        /// <param name="oReturn">The return value, if any</param>
        /// <param name="oRefArgArray">The array of updated byRef or byOut arguments</param>
        /// <returns>A byte array of the serialized exception object, or null if the operation was successful</returns>
        public byte[] Execute(long lLicServerKey, Guid oBootGuid, KSALicBaseLib.LicOperationEnum eOperation, object[] oArgArray, ref object oReturn, ref object[] oRefArgArray)
        {
            // A boot GUID that does not match this run's GUID falls through to the invalid-key
            // error below, just as an unknown key does.
            if (oBootGuid.CompareTo(m_oBootGuid) == 0)
            {
                // The host-list operation is answered without looking up a connection, so it works
                // with any key as long as the boot GUID matches.
                if (eOperation == KSALicBaseLib.LicOperationEnum.SALicOpGetLicSrvHostList)
                {
                    try
                    {
                        oReturn = GetLicHosts();
                        return null;
                    }
                    catch (Exception exception)
                    {
                        return SALicConnection.SerializeObject(exception);
                    }
                }

                var oLicConnection = (SALicConnection)m_oLicConnHash[lLicServerKey];
                if (oLicConnection != null)
                {
                    var serializeObject = oLicConnection.Execute(eOperation, oArgArray, ref oReturn, ref oRefArgArray);
                    // After a close operation, the session's host is dropped if no live connection
                    // uses it any more. The connection entry itself stays in the table until the
                    // cleanup sweep removes it.
                    if (eOperation == KSALicBaseLib.LicOperationEnum.SALicOpCloseLicConn)
                    {
                        ClearUnusedHosts(oLicConnection.Session);
                        DebugConnections();
                    }
                    return serializeObject;
                }
            }

            return SALicConnection.SerializeObject(new SALicSrvException(this, (int)KSALicSrvBaseLib.SALicSrvErrorEnum.SA_ERROR_INVALID_LIC_SERVER_KEY, Galtarix.SAL.Inf.SALicClientErrResponseEnum.SALicClientErrFailLicenseServerConnection));
        }

        /// <summary>
        /// Removes the host entry for the session's key string when no live connection has the same
        /// session string (compared ignoring case). Any merge alias key that points to the same
        /// host is left in place.
        /// </summary>
        private void ClearUnusedHosts(SALicSession oSession)
        {
            lock (m_oLicConnHash.SyncRoot)
            {
                bool oLicConnExists = false;

                foreach (DictionaryEntry oHostEntry in m_oLicConnHash)
                {
                    var oLicConn = (SALicConnection)oHostEntry.Value;
                    if (!oLicConn.Disposed && oLicConn.Session.ToString().Equals(oSession.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        oLicConnExists = true;
                        break;
                    }
                }

                var oLicHost = (SALicHost)this.m_oHostHash[oSession.ToString()];
                if (!oLicConnExists && this.m_oHostHash.ContainsKey(oSession.ToString()))
                {
                    this.m_oHostHash.Remove(oSession.ToString());
                    DebugConnections();
                }
            }
        }

        public Guid Ping()
        {
            return m_oBootGuid;
        }

        /// <summary>
        /// Builds the list of hosts that currently hold licenses. Local live connections with a
        /// nonzero current feature count each add their host name once. Remote clients add their
        /// machine name once per licensed unit: a remote client with features of quantity 2 and 1
        /// adds its machine three times. Any failure is rethrown as an SALicSrvException.
        /// </summary>
        private string[] GetLicHosts()
        {
            try
            {
                StringCollection oLicSrvHostsCollection = new StringCollection();

                lock (m_oLicConnHash.SyncRoot)
                {
                    foreach (DictionaryEntry oDictEntry in m_oLicConnHash)
                    {
                        SALicConnection oLicConnection = (SALicConnection)oDictEntry.Value;
                        if (!oLicConnection.Disposed && oLicConnection.GetFeatureCountCurrent() > 0)
                        {
                            string strHostName = oLicConnection.GetHostName();
                            if (!oLicSrvHostsCollection.Contains(strHostName))
                                oLicSrvHostsCollection.Add(strHostName);
                        }
                    }
                }

                // Remote clients are read by index, from 0 up to the count reported by the imp.
                // Their features are then read per client name and license host.
                int nCount = m_oImp.GetRemoteClientCount();
                for (int i = 0; i < nCount; i++)
                {
                    string strName = "", strMachine = "", strLicHost = "";
                    int nFeature = 0, nQuantity = 0;

                    m_oImp.GetRemoteClientInfo(i, ref strName, ref strMachine, ref strLicHost);

                    int featcount = m_oImp.GetRemoteClientFeatureCount(strName, strLicHost);


                    for (int j = 0; j < featcount; j++)
                    {
                        m_oImp.GetRemoteClientFeature(strName, strLicHost, j, ref nFeature, ref nQuantity);
                        while (nQuantity-- > 0)
                        {
                            oLicSrvHostsCollection.Add(strMachine);
                        }

                    }

                }

                string[] strArrayLicSrvHosts = new string[oLicSrvHostsCollection.Count];
                oLicSrvHostsCollection.CopyTo(strArrayLicSrvHosts, 0);

                return strArrayLicSrvHosts;
            }
            catch (Exception exception)
            {
                ThrowLicSrvException(this, exception, m_oImp);
            }
            return null;
        }


        /// <summary>
        /// Called by client to initialize a connection to the license server. 
        /// This version allows the server to transfer the serialized exception across the WCF pipe rather than as an Out parameter.
        /// </summary>
        /// <param name="strHost">Specifies the license host</param>
        /// <param name="strName">Specifies a name to identify the 'connection'.</param>
        /// <param name="lLicServerKey">The key to provide in all subsequent requests to this object</param>
        /// <param name="retEx">A byte array of the serialized exception object, or null if the operation was successful</param>
        public void GetLicSrvKeyWithException(string strHost, string strName, ref long lLicServerKey, ref Guid oBootGuid, ref Galtarix.SAL.Inf.SALicSrvExceptionWcf retEx)
        {
            // Wraps GetLicSrvKey for WCF. GetLicSrvKey serializes only the result of
            // TranslateToLicSrvException, so the bytes always deserialize to an SALicSrvException,
            // which is then carried in an SALicSrvExceptionWcf.
            retEx       = null;
            var exStore = GetLicSrvKey(strHost, strName, ref lLicServerKey, ref oBootGuid);
            if (exStore != null)
            {
                Galtarix.SAL.Inf.SALicSrvException ex = (Galtarix.SAL.Inf.SALicSrvException)DeserializeObject(exStore);
                retEx       = new Galtarix.SAL.Inf.SALicSrvExceptionWcf(ex);
            }
        }

        /// <summary>
        /// Called by client to execute an operation on the license server (on behalf of the SAL).
        /// This version allows the server to transfer the serialized exception across the WCF pipe rather than as an Out parameter.
        /// </summary>
        /// <param name="lLicServerKey">The key provided in GetLicSrvKey</param>
        /// <param name="eOperation">Specifies the operation (one of SALicOperation...)</param>
        /// <param name="oArgArray">The array of arguments to the operation</param>
        /// <param name="oReturn">The return value, if any</param>
        /// <param name="oRefArgArray">The array of updated byRef or byOut arguments</param>
        /// <param name="retEx">A byte array of the serialized exception object, or null if the operation was successful</param>
        public void ExecuteWithException(long lLicServerKey, Guid oBootGuid, int eOperation, object[] oArgArray, ref object oReturn, ref object[] oRefArgArray, ref Galtarix.SAL.Inf.SALicSrvExceptionWcf retEx)
        {
            retEx      = null;
            var exStore = Execute(lLicServerKey, oBootGuid, (KSALicBaseLib.LicOperationEnum)eOperation, oArgArray, ref oReturn, ref oRefArgArray);
            // For the host-list and remote-client-list operations, the string array result is
            // moved from oReturn into oRefArgArray, and oReturn is cleared.
            if ((eOperation == (int)KSALicBaseLib.LicOperationEnum.SALicOpGetLicSrvHostList) || (eOperation == (int)KSALicBaseLib.LicOperationEnum.SALicOpLicenseGetListOfRemoteClients))
            {
                oRefArgArray = (string[])oReturn;
                oReturn = null;
            }
            if (exStore != null)
            {
                Exception ex = (Exception)DeserializeObject(exStore);
                SALicSrvException wrappedException = null;
                // Execute can serialize plain exceptions, for example from the host-list path, so
                // those are wrapped in an SALicSrvException with a fixed code and the
                // unexpected-exception response, keeping only their message.
                if (!(ex is Galtarix.SAL.Inf.SALicSrvException))
                {
                    wrappedException = new Galtarix.SAL.Inf.SALicSrvException(this, 0x1b5a, Galtarix.SAL.Inf.SALicClientErrResponseEnum.SALicClientErrUnexpectedLicConnException, ex.Message);
                }
                else
                {
                    wrappedException = (Galtarix.SAL.Inf.SALicSrvException)ex;
                }
                 retEx = new Galtarix.SAL.Inf.SALicSrvExceptionWcf(wrappedException);
            }
        }

        /// <summary>
        /// Called by client to execute a GetInfo operation on the license server (on behalf of the SAL).
        /// </summary>
        /// <param name="lLicServerKey">The key provided in GetLicSrvKey</param>
        /// <param name="eOperation">Specifies the operation (one of SALicOperation...)</param>
        /// <param name="oArgArray">The array of arguments to the operation</param>
        /// <param name="oReturn">The return value, if any</param>
        /// <param name="oRefArgArray">The array of updated byRef or byOut arguments</param>
        /// <param name="retEx">A byte array of the serialized exception object, or null if the operation was successful</param>
        public void GetLicenseInfo(long lLicServerKey, Guid oBootGuid, int eOperation, object[] oArgArray, ref object oReturn, ref object[] oRefArgArray, ref SALicenseInfo licInfo, ref SALicSrvExceptionWcf retEx)
        {
            // On success, the operation's return value must be a serialized SALicenseInfo byte
            // array. Anything else, including null, produces a WCF error with a fixed message and
            // a null licInfo.
            oReturn = null;
            var exStore = Execute(lLicServerKey, oBootGuid, (KSALicBaseLib.LicOperationEnum)eOperation, oArgArray, ref oReturn, ref oRefArgArray);
            if (exStore == null)
            {
                //get a byte array
                byte[] byReturn = oReturn as byte[];
                object ret = byReturn != null ? DeserializeObject(byReturn) : null;
                if (ret is SALicenseInfo)
                {
                    licInfo = (SALicenseInfo)ret;
                    retEx = null;
                    return;
                }
                retEx = new SALicSrvExceptionWcf();
                retEx.Message = "Unknown type to deserialize";
                licInfo = null;
                return;
            }
            else
            {
                //an exception
                var ret = DeserializeObject(exStore);
                // Error bytes that do not deserialize to an SALicSrvException are reported only as
                // an unknown exception type; their content is dropped.
                if (ret is SALicSrvException)
                {
                    retEx = new SALicSrvExceptionWcf(ret as SALicSrvException);
                    licInfo = null;
                    return;
                }
                retEx = new SALicSrvExceptionWcf();
                retEx.Message = "Unknown EXCEPTION type to deserialize";
                licInfo = null;
                return;
            }
        }



        #region Error handling support
        /// <summary>
        /// Deserializes an object from byte array.
        /// </summary>
        /// <param name="byArr">Serialized object</param>
        /// <returns>The actual deserialized object</returns>
        internal static object DeserializeObject(byte[] byArr)
        {
            // Reads a SOAP-formatted object from the bytes, using LicenseInfoDeserializationBinder
            // to map the type names it contains. A failure is logged to the event log with its
            // stack trace and rethrown. The stream is closed either way.
            object oExceptionResponse = null;
            SoapFormatter oFormatter = new SoapFormatter();
            oFormatter.Binder = new LicenseInfoDeserializationBinder();
            MemoryStream oMemStream = new MemoryStream(byArr);
            try
            {
                oExceptionResponse = oFormatter.Deserialize(oMemStream);
            }
            catch (Exception oException)
            {
                SAEventLogger.WriteErrorToEventLog(oException.Message + "\n" + oException.StackTrace);
                throw;
            }
            finally
            {
                oMemStream.Close();
            }
            return oExceptionResponse;
        }

        /// <summary>
        /// Starts from the unexpected-exception response and switches to the connect-exception
        /// response if the imp reports an exception pending from its background work.
        /// </summary>
        private static SALicClientErrResponseEnum DetermineClientResponse(SALicImpLib.CLicInterfaceImpClass oImp, int eError)
        {
            var eResponse = SALicClientErrResponseEnum.SALicClientErrUnexpectedLicConnException;

            if (eResponse == SALicClientErrResponseEnum.SALicClientErrUnexpectedLicConnException)
            {
                try
                {
                    oImp.CheckForBackgroundException();
                }
                catch
                {
                    eResponse = SALicClientErrResponseEnum.SALicClientErrConnectException;
                }
            }
            return eResponse;
        }

        /// <summary>
        /// This extracts the error code from an HR value
        /// </summary>
        /// <param name="nComErrorCode">The COM error code</param>
        /// <returns>The extracted result code</returns>
        private static int GetLicSrvError(int nComErrorCode)
        {
            // Keeps the low 16 bits of the HRESULT and accepts them only within 8000 to 9999.
            // Example: 0x80041F40 has low bits 0x1F40, which is 8000, so it returns 8000; a result
            // outside that range returns 0.
            const int C_RES_CODE_MASK = 0xffff;
            const int C_RES_CODE_MIN  = 8000;
            const int C_RES_CODE_MAX  = 9999;

            // The Error Codes go from 8000 - 9999
            int nResCode = nComErrorCode & C_RES_CODE_MASK;

            if (nResCode >= C_RES_CODE_MIN && nResCode <= C_RES_CODE_MAX)
            {
                return nResCode;
            }

            return 0;
        }

        /// <summary>
        /// An SALicSrvException passes through unchanged. A COMException that carries a license
        /// error code keeps that code and gets its response from DetermineClientResponse. A
        /// COMException without such a code becomes an unspecified error. Any other exception
        /// becomes a non-COM error with the connect-exception response.
        /// </summary>
        private static SALicSrvException TranslateToLicSrvException(object oSource, System.Exception oException, SALicImpLib.CLicInterfaceImpClass oImp)
        {
            if (oException is SALicSrvException)
            {
                return (SALicSrvException)oException;
            }
            else if (oException is System.Runtime.InteropServices.COMException)
            {
                var oComEx = (System.Runtime.InteropServices.COMException)oException;
                var rc = GetLicSrvError(oComEx.ErrorCode);
                if (rc > 0)
                {
                    var eResp = DetermineClientResponse(oImp, rc);
                    return new SALicSrvException(oSource, 
                                                 rc, 
                                                 eResp, oComEx.Message, "");
                }
                else
                {
                    return new SALicSrvException(oSource, (int)KSALicSrvBaseLib.SALicSrvErrorEnum.SA_ERROR_UNSPECIFIED_ERROR, Galtarix.SAL.Inf.SALicClientErrResponseEnum.SALicClientErrConnectException, rc.ToString() + " " + oComEx.Message);
                }
            }
            return new SALicSrvException(oSource, (int)KSALicSrvBaseLib.SALicSrvErrorEnum.SA_ERROR_NON_COM_EXCEPTION, Galtarix.SAL.Inf.SALicClientErrResponseEnum.SALicClientErrConnectException, oException.Message);
        }


        /// <summary>
        /// Takes a COM exception and throws a SALicSrvException
        /// </summary>
        /// <param name="oSource"> The source object </param>
        /// <param name="oException"> The System.Runtime.InteropServices.COMException </param>
        /// <param name="oImp">The license service object</param>
        public static void ThrowLicSrvException(object oSource, System.Exception oException, SALicImpLib.CLicInterfaceImpClass oImp)
        {
            // Always throws; it never returns normally.
            throw TranslateToLicSrvException(oSource, oException, oImp);
        }

        /// <summary>
        /// Always throws an SALicSrvException with the caller's code. The original error's code,
        /// source and message are kept only in the text. The client response is taken from an
        /// existing SALicSrvException, or worked out for a COM license error; otherwise it is the
        /// connect-exception response.
        /// </summary>
        internal static void WrapLicSrvException(object oSource, System.Exception oException, SALicImpLib.CLicInterfaceImpClass oImp, int nCode)
        {
            string strText;
            var eResponse = SALicClientErrResponseEnum.SALicClientErrConnectException;
            if (oException is SALicSrvException)
            {
                var salEx = (SALicSrvException)oException;
                strText = salEx.Error + " " + salEx.Source + " " + salEx.Message;
                eResponse = salEx.ClientResponse;
            }
            else if (oException is System.Runtime.InteropServices.COMException)
            {
                var comEx = (System.Runtime.InteropServices.COMException)oException;
                strText = comEx.ErrorCode + " " + comEx.Source + " " + comEx.Message;
                var rc = GetLicSrvError(comEx.ErrorCode);
                if (rc > 0)
                {
                    eResponse = DetermineClientResponse(oImp, rc);
                }
            }
            else
            {
                strText = oException.Source + " " + oException.Message;
            }

            throw new SALicSrvException(oSource, nCode, eResponse, strText);
        }
        #endregion Error handling support

        /// <summary>
        /// Maps a session key string to its SALicHost. One host can appear under several keys
        /// through the merge alias.
        /// </summary>
        protected Hashtable m_oHostHash = new Hashtable(101);
        /// <summary>
        /// Maps each connection key (long) to its SALicConnection. Its SyncRoot is the lock for
        /// both this table and m_oHostHash.
        /// </summary>
        private Hashtable m_oLicConnHash = Hashtable.Synchronized(new Hashtable(89));

        private SALicImpLib.CLicInterfaceImpClass m_oImp;
        private SALicBackgroundFlusher            m_oFlusher;
        /// <summary>
        /// Set anew by each Init call. Ping returns it, and clients must echo it with every Execute
        /// call.
        /// </summary>
        private Guid                              m_oBootGuid;
        /// <summary>
        /// The next connection key to hand out. It only ever increases and is reset by Init.
        /// </summary>
        private long                              m_lLicConnHashKey;
        private SALicBackgroundConnectionCleanup  m_oLicConnCleanup;
        private int                               m_nMaxSessionsNonEnterprise;

        private bool m_bIsStandaloneServer;
    }

    /// <summary>
    /// Redirects type names found in SOAP data from any version of the three listed assemblies to
    /// types known here. Two named Dorvolin exception types become SAException. Otherwise the
    /// namespace is swapped for the namespace of the representative type, and if that type does not
    /// exist, an "SA" prefix is added to the type name. Example: "ACLicSrv.X.LicenseInfo" becomes
    /// "Galtarix.SAL.Inf.LicenseInfo", and then "Galtarix.SAL.Inf.SALicenseInfo". Names with no
    /// match are resolved as given.
    /// </summary>
    internal sealed class LicenseInfoDeserializationBinder: SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            foreach (SalAssemblyInfo info in SalAssemblies)
            {
                if (info.Regex.Match(assemblyName).Success)
                {
                    if (typeName == "Galtarix.SAL.Inf.DorvolinException" || typeName == "Galtarix.ASBU.ACLicSrv.DorvolinException")
                    {
                        return typeof (Galtarix.SAL.Inf.SAException);
                    }
                    int count = typeName.LastIndexOf('.');
                    string typeNameOld = typeName.Substring(0, count);
                    string typeNameNew = typeName.Replace(typeNameOld, info.RepresentativeType.Namespace);
                    Type objectTypeNew = Type.GetType(String.Format("{0}, {1}", typeNameNew, info.RepresentativeType.Assembly.FullName));
                    if (objectTypeNew == null)
                    {
                        typeNameNew = typeName.Replace(typeNameOld + ".", info.RepresentativeType.Namespace + ".SA");
                        objectTypeNew = Type.GetType(String.Format("{0}, {1}", typeNameNew, info.RepresentativeType.Assembly.FullName));
                    }
                    if (objectTypeNew != null)
                    {
                        return objectTypeNew;
                    }
                }
            }
            return Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));
        }

        private sealed class SalAssemblyInfo
        {
            internal SalAssemblyInfo(string name, Type representativeType)
            {
                Name = name;
                RepresentativeType = representativeType;
                // The pattern accepts any version of the named assembly. It fixes the culture and
                // the public key token.
                Regex = new System.Text.RegularExpressions.Regex(string.Format("{0}, Version=.*, Culture=neutral, PublicKeyToken=2a06c44ecf114f0f", name));
            }

            internal string Name { get; private set; }

            internal Type RepresentativeType { get; private set; }

            internal System.Text.RegularExpressions.Regex Regex { get; private set; }
        }

        static readonly System.Collections.Generic.List<SalAssemblyInfo> SalAssemblies = new System.Collections.Generic.List<SalAssemblyInfo>()
        {
            new SalAssemblyInfo("ACLicInf", typeof(ACLicInf.ILicenseInfo)),
            new SalAssemblyInfo("ACLicSrv", typeof(Galtarix.SAL.Inf.SALicenseInfo)),
            new SalAssemblyInfo("KSALicSrvInf", typeof(Galtarix.SAL.Inf.SALicenseInfo))
        };
    }
}
