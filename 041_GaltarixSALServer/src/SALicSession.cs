/*
 * Splits a colon-separated host key into machine, session, instance, merge flag, cluster and user.
 * Missing or non-numeric session and instance fields are 0, and the merge flag is set only by the
 * exact, case-sensitive text "Merge". ToString returns the cluster ID when one is present and the
 * whole key otherwise, so every session in a cluster maps to one host. Example: "PC:3:0:Merge"
 * gives machine PC, session 3 and merge true, and ToString returns "PC:3:0:Merge"; "PC:1:0::C1"
 * returns "C1".
 */
using System;

namespace Galtarix.SAL.Server
{
    /// <summary>
    /// Parses a license host key of the form "Machine:Session:Instance:Merge:Cluster:User".
    /// </summary>
    public class SALicSession
    {
        private string m_strHostKey;
        private string m_strMachineName;
        private int    m_nSessionID;
        private int    m_nInstanceID;
        private bool   m_bMerge;
        private string m_strUser;
        private string m_strClusterId;

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="strHostKey">The host key to parse</param>
        internal SALicSession(string strHostKey)
        {
            m_strHostKey = strHostKey;
            string[] strParts = strHostKey.Split(':');
            m_strMachineName = strParts[0];
            if (strParts.Length > 1)
            {
                int.TryParse(strParts[1], out m_nSessionID);
            }
            if (strParts.Length > 2)
            {
                int.TryParse(strParts[2], out m_nInstanceID);
            }
            if (strParts.Length > 3)
            {
                m_bMerge = strParts[3].Equals("Merge");
            }
            if (strParts.Length > 4)
            {
                m_strClusterId = strParts[4];
            }
            if (strParts.Length > 5)
            {
                m_strUser = strParts[5];
            }
        }

        internal string MachineName
        {
            get { return m_strMachineName; }
        }

        internal int SessionID
        {
            get { return m_nSessionID; }
        }

        internal int InstanceID
        {
            get { return m_nInstanceID; }
        }

        internal bool IsMerge
        {
            get { return m_bMerge; }
        }

        internal string User
        {
            get { return m_strUser; }
        }

        internal string ClusterID
        {
            get { return m_strClusterId; }
        }

        public override string ToString()
        {
            string strKey = !string.IsNullOrEmpty(ClusterID) ? ClusterID : m_strHostKey;
            return strKey;
        }
    }
}
