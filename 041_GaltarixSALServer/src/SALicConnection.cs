/*
 * Wraps one client's license implementation and session and runs that client's requests against a
 * shared license host. Execute stamps the usage time, picks the operation and passes it to the
 * implementation or the host. It counts the feature licenses granted through it in a dictionary
 * keyed by license ID, and that dictionary is locked on every read and write. Dispose sets a flag
 * that makes every later Execute fail, hands each counted license back one grant at a time and
 * removes the cluster node that the constructor added. Failures are not thrown to the caller but
 * come back as SOAP-serialized exception bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;

using Galtarix.SAL.Inf;
using KSALicSrvBaseLib = ACLicInf;
using SALicImpLib = Galtarix.SAL.SALicImpLib;

namespace Galtarix.SAL.Server
{
    /// <summary>
    /// One client connection, made by GetLicSrvKey: runs the client's operations on the license
    /// host of its session and remembers the feature licenses it holds, so that they are given back
    /// when it is closed or dropped.
    /// </summary>
    internal class SALicConnection : IDisposable
    {
        internal SALicConnection(SALicImpLib.CLicInterfaceImpClass oImp, SALicHost oLicHost, SALicSession oSession, string strName)
        {
            m_oImp = oImp;
            m_oLicHost = oLicHost;
            m_oSession = oSession;
            m_strName = strName;
            m_oLastUsage = DateTime.Now;
            // A session with a cluster ID counts as one cluster node on the host; Dispose removes
            // it under the same condition, so the two calls stay paired.
            if (!string.IsNullOrEmpty(oSession.ClusterID))
                m_oLicHost.AddClusterNode();
        }

        internal SALicSession Session
        {
            get { return m_oSession; }
        }

        internal bool Disposed
        {
            get { return m_bDisposed; }
        }

        internal DateTime GetLastUsage()
        {
            return m_oLastUsage;
        }

        /// <summary>The number of feature licenses this connection holds.</summary>
        internal int GetFeatureCountCurrent()
        {
            int nCount = 0;
            // Locked because Execute, ReleaseFeatureLicense and Dispose change the dictionary;
            // e.g. usages {7:2, 9:1} give 3.
            lock (m_oFeatureUsage)
            {
                foreach (int nUsage in m_oFeatureUsage.Values)
                    nCount += nUsage;
            }
            return nCount;
        }

        internal string GetHostName()
        {
            return m_oSession.MachineName;
        }

        /// <summary>
        /// Runs one operation. The arguments are the license ID first, then the count (clustered
        /// licenses) and the challenge; updated values come back in oRefArgArray.
        /// </summary>
        /// <returns>A byte array of the serialized exception object, or null if the operation was successful</returns>
        internal byte[] Execute(KSALicSrvBaseLib.LicOperationEnum eOperation, object[] oArgArray, ref object oReturn, ref object[] oRefArgArray)
        {
            // Stamped before the disposed check, so even a call on a closed connection updates the
            // time GetLastUsage reports.
            m_oLastUsage = DateTime.Now;
            try
            {
                // A closed connection rejects every operation with an invalid-key error, which the
                // catch below turns into returned bytes.
                if (m_bDisposed)
                    throw new SALicSrvException(this, (int)KSALicSrvBaseLib.SALicSrvErrorEnum.SA_ERROR_INVALID_LIC_SERVER_KEY, SALicClientErrResponseEnum.SALicClientErrFailLicenseServerConnection);

                int nChallenge;
                switch (eOperation)
                {
                    case KSALicSrvBaseLib.LicOperationEnum.SALicOpCloseLicConn:
                        // Closing is Dispose, so held licenses go back and every later call fails
                        // with the invalid-key error.
                        Dispose();
                        break;
                    case KSALicSrvBaseLib.LicOperationEnum.SALicOpCheckFeatureLicense:
                        int nCount = 0;
                        // Only the count reported by the implementation goes back; the
                        // connection's own usage map is untouched.
                        m_oImp.CheckFeatureLicense((int)oArgArray[0], ref nCount);
                        oRefArgArray = new object[] { nCount };
                        break;
                    case KSALicSrvBaseLib.LicOperationEnum.SALicOpRequestFeatureLicense:
                        // The challenge goes in, comes back changed through ref, and is returned
                        // as the only ref argument.
                        nChallenge = (int)oArgArray[1];
                        m_oLicHost.RequestFeatureLicense((int)oArgArray[0], ref nChallenge);
                        // Counted only after the host call returned, so a failed request records
                        // nothing; repeated requests add up, e.g. two requests for ID 5 store
                        // {5:2}.
                        lock (m_oFeatureUsage)
                        {
                            int nUsage;
                            m_oFeatureUsage.TryGetValue((int)oArgArray[0], out nUsage);
                            m_oFeatureUsage[(int)oArgArray[0]] = nUsage + 1;
                        }
                        oRefArgArray = new object[] { nChallenge };
                        break;
                    case KSALicSrvBaseLib.LicOperationEnum.SALicOpReleaseFeatureLicense:
                        ReleaseFeatureLicense((int)oArgArray[0]);
                        break;
                    case KSALicSrvBaseLib.LicOperationEnum.SALicOpRequestClusteredFeatureLicenses:
                        // Clustered requests are not entered in m_oFeatureUsage, so Dispose does
                        // not hand them back.
                        nChallenge = (int)oArgArray[2];
                        m_oLicHost.RequestClusteredFeatureLicenses((int)oArgArray[0], (int)oArgArray[1], ref nChallenge);
                        oRefArgArray = new object[] { nChallenge };
                        break;
                    case KSALicSrvBaseLib.LicOperationEnum.SALicOpLicenseGetListOfRemoteClients:
                        var oClients = new List<string>();
                        // GetRemoteClientCount is read again on each pass; only the client names
                        // are returned, and the machine and host values are dropped.
                        for (int i = 0; i < m_oImp.GetRemoteClientCount(); i++)
                        {
                            string strName = "", strMachine = "", strLicHost = "";
                            m_oImp.GetRemoteClientInfo(i, ref strName, ref strMachine, ref strLicHost);
                            oClients.Add(strName);
                        }
                        oReturn = oClients.ToArray();
                        break;
                    default:
                        throw new SALicSrvException(this, (int)KSALicSrvBaseLib.SALicSrvErrorEnum.SA_ERROR_UNSPECIFIED_ERROR, SALicClientErrResponseEnum.SALicClientErrUnexpectedLicConnException, "Unknown operation " + eOperation);
                }
            }
            catch (Exception oException)
            {
                try
                {
                    // Only a SALicSrvException coming out of this call becomes the returned bytes;
                    // any other exception leaves Execute, and a normal return falls through to
                    // null.
                    SALicInterface.ThrowLicSrvException(this, oException, m_oImp);
                }
                catch (SALicSrvException oLicSrvException)
                {
                    return SerializeObject(oLicSrvException);
                }
            }
            return null;
        }

        private void ReleaseFeatureLicense(int nLicenseID)
        {
            lock (m_oFeatureUsage)
            {
                int nUsage;
                // An ID this connection never recorded returns without calling the host, so the
                // host count is only lowered for licenses counted here.
                if (!m_oFeatureUsage.TryGetValue(nLicenseID, out nUsage))
                    return;
                // E.g. {5:2} becomes {5:1}, while {5:1} drops the key, so the map never holds a
                // zero count.
                if (nUsage > 1)
                    m_oFeatureUsage[nLicenseID] = nUsage - 1;
                else
                    m_oFeatureUsage.Remove(nLicenseID);
            }
            // Called outside the lock, after the local count has already been lowered.
            m_oLicHost.ReleaseFeatureLicense(nLicenseID);
        }

        /// <summary>
        /// Gives back the licenses this connection holds and leaves its cluster.
        /// </summary>
        public void Dispose()
        {
            // A second call returns at once, so licenses and the cluster node are given back only
            // once.
            if (m_bDisposed)
                return;
            m_bDisposed = true;
            lock (m_oFeatureUsage)
            {
                foreach (var oUsage in m_oFeatureUsage)
                {
                    // Each stored count stands for that many host grants, e.g. {5:2, 9:1} makes
                    // three ReleaseFeatureLicense calls.
                    for (int i = 0; i < oUsage.Value; i++)
                        m_oLicHost.ReleaseFeatureLicense(oUsage.Key);
                }
                m_oFeatureUsage.Clear();
            }
            if (!string.IsNullOrEmpty(m_oSession.ClusterID))
                m_oLicHost.RemoveClusterNode();
        }

        public override string ToString()
        {
            return m_strName + " (" + m_oSession + ")";
        }

        /// <summary>
        /// Serializes an object (an exception) to a byte array with the SOAP formatter.
        /// </summary>
        internal static byte[] SerializeObject(object oObject)
        {
            // ToArray returns just the bytes the formatter wrote.
            using (var oMemStream = new MemoryStream())
            {
                new SoapFormatter().Serialize(oMemStream, oObject);
                return oMemStream.ToArray();
            }
        }

        private readonly SALicImpLib.CLicInterfaceImpClass m_oImp;
        private readonly SALicHost m_oLicHost;
        private readonly SALicSession m_oSession;
        private readonly string m_strName;
        /// <summary>
        /// License ID to the number of times this connection holds it; every access locks on this
        /// dictionary.
        /// </summary>
        private readonly Dictionary<int, int> m_oFeatureUsage = new Dictionary<int, int>();
        private DateTime m_oLastUsage;
        private bool m_bDisposed;
    }
}
