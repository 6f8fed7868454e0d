/*
 * Counts license requests and releases per host so that repeated calls are tallied rather than
 * passed one for one to the implementation object. Plain feature licenses are reference-counted.
 * Members of an equivalency group share one entry holding the strongest license granted so far.
 * Clustered licenses store the granted count and are replaced on each request. All clustered
 * licenses are released when the last cluster node leaves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Galtarix.SAL.Server.Constants;

namespace Galtarix.SAL.Server
{
	internal class SALicHost
	{
		internal SALicHost(Galtarix.SAL.SALicImpLib.CLicInterfaceImpClass oImp, string strHostName)
		{
			m_oImp = oImp;
			m_strHostName = strHostName;
		}

		public override string ToString() { return m_strHostName; }

		/// <summary>
		/// m_nUsage counts requests for any member of the group; m_nMostPowerfulLicense stays
		/// Invalid until the first upgrade.
		/// </summary>
		private class EquivalencyInfo
		{
			public int m_nUsage;
			public int m_nMostPowerfulLicense = (int)SALicenseIds.Invalid;
		}

		/// <summary>
		/// For a group, the implementation keeps the stronger of the requested and held license, so
		/// requests for two different members leave one license held with usage 2. A plain license
		/// already held is released and requested again, and its count is carried forward; for
		/// example, a second request stores 2.
		/// </summary>
		public void RequestFeatureLicense(int nLicenseID, ref int nChallenge)
		{
			lock (m_oUsedFeatureHash)
			{
				int nEquivalencyID = m_oImp.GetLicenseEquivalencyID(nLicenseID);
				if (nEquivalencyID != (int)SALicenseIds.Invalid)
				{
					if (!m_oEquivalencyInfoHash.Contains(nEquivalencyID))
						m_oEquivalencyInfoHash.Add(nEquivalencyID, new EquivalencyInfo());
					EquivalencyInfo info = (EquivalencyInfo)m_oEquivalencyInfoHash[nEquivalencyID];
					info.m_nMostPowerfulLicense = m_oImp.UpgradeEquivalentFeatureLicense(nLicenseID, info.m_nMostPowerfulLicense, ref nChallenge);
					info.m_nUsage++;
				}
				else
				{
					int nUsage = 0;
					if (m_oUsedFeatureHash.Contains(nLicenseID))
					{
						m_oImp.ReleaseFeatureLicense(nLicenseID); // release the old one
						nUsage = (int)m_oUsedFeatureHash[nLicenseID];
						m_oUsedFeatureHash.Remove(nLicenseID);
					}
					m_oImp.RequestFeatureLicense(nLicenseID, ref nChallenge);
					m_oUsedFeatureHash.Add(nLicenseID, ++nUsage);
				}
			}
		}

		/// <summary>
		/// Sets the clustered count rather than adding to it: any held count is released first,
		/// then licenseCount is requested, and a count of zero or less only releases. If holding 3
		/// and asking for 5 fails, 3 is requested again and the original exception is rethrown.
		/// </summary>
		public void RequestClusteredFeatureLicenses(int licenseID,
													int licenseCount,
													ref int challenge)
		{
			lock (m_oClusteredFeatureUsage)
			{
				// Remember current setting (if any) so we can restore after exception:
				int currentUsage = 0;
				if (m_oClusteredFeatureUsage.ContainsKey(licenseID))
				{
					currentUsage = m_oClusteredFeatureUsage[licenseID];
					m_oImp.ReleaseClusteredFeatureLicenses(licenseID, currentUsage, ref challenge);
					m_oClusteredFeatureUsage.Remove(licenseID);
				}
				if (licenseCount > 0)
				{
					try
					{
						m_oImp.RequestClusteredFeatureLicenses(licenseID, licenseCount, ref challenge);
						m_oClusteredFeatureUsage.Add(licenseID, licenseCount);
					}
					catch
					{
						// P1.929.1, P1.929.2, revert back to prior usage counts:
						if (currentUsage > 0)
						{
							try
							{
								int revertChallenge = 0;
								m_oImp.RequestClusteredFeatureLicenses(licenseID, currentUsage, ref revertChallenge);
								m_oClusteredFeatureUsage.Add(licenseID, currentUsage);
							}
							catch
							{
							} // do best effort - don't let this undo the more important exception below
						}
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Negative or unrecorded IDs are ignored. Nothing is handed back until a count drops from
		/// 1, and for a group it is the strongest held license, not nLicenseID, that is released.
		/// </summary>
		public void ReleaseFeatureLicense(int nLicenseID)
		{
			lock (m_oUsedFeatureHash)
			{
				if (nLicenseID >= 0)
				{
					// is this in an equivalency group?
					int nEquivalencyID = m_oImp.GetLicenseEquivalencyID(nLicenseID);
					if (nEquivalencyID != (int)SALicenseIds.Invalid)
					{
						// if this is a licensed in an equivalency group...
						if (m_oEquivalencyInfoHash.Contains(nEquivalencyID))
						{
							EquivalencyInfo info = (EquivalencyInfo)m_oEquivalencyInfoHash[nEquivalencyID];
							if (info.m_nUsage > 1)
							{
								// when the usage for this equivalency group is greater than 1,
								// there is no need to change most powerful license - just decrement
								// the usage for this equivalency.
								info.m_nUsage--;
							}
							else
							{
								int nMostPowerfulLicense = info.m_nMostPowerfulLicense;
								m_oEquivalencyInfoHash.Remove(nEquivalencyID);
								m_oImp.ReleaseFeatureLicense(nMostPowerfulLicense);
							}
						}
					}
					else
					{
						if (m_oUsedFeatureHash.Contains(nLicenseID))
						{
							int nUsage = (int)m_oUsedFeatureHash[nLicenseID];
							if (nUsage > 1)
							{
								m_oUsedFeatureHash[nLicenseID] = nUsage - 1;
							}
							else
							{
								m_oUsedFeatureHash.Remove(nLicenseID);
								m_oImp.ReleaseFeatureLicense(nLicenseID);
							}
						}
					}
				}
			}
		}

		internal void AddClusterNode()
		{
			lock (m_oClusteredFeatureUsage)
			{
				m_nClusteredNodeCount++;
			}
		}

		internal void RemoveClusterNode()
		{
			lock (m_oClusteredFeatureUsage)
			{
				m_nClusteredNodeCount--;
				if (m_nClusteredNodeCount == 0)
				{
					// The lock is reentrant, so the nested lock in ReleaseAllClusteredFeatures
					// does not block here.
					ReleaseAllClusteredFeatures();
				}
			}
		}

		internal int ClusterNodeCount
		{
			get { return m_nClusteredNodeCount; }
		}

		private void ReleaseAllClusteredFeatures()
		{
			lock (m_oClusteredFeatureUsage)
			{
				// Keys are copied first because each call below removes its entry, which would
				// break a live enumeration of the dictionary.
				int[] features = new int[m_oClusteredFeatureUsage.Count];
				m_oClusteredFeatureUsage.Keys.CopyTo(features, 0);
				foreach (int nLicenseID in features)
				{
					int nChallenge = 0;
					// A count of 0 makes RequestClusteredFeatureLicenses only release.
					RequestClusteredFeatureLicenses(nLicenseID, 0, ref nChallenge);
				}
			}
		}


		private Galtarix.SAL.SALicImpLib.CLicInterfaceImpClass m_oImp;
        private string m_strHostName;
        /// <summary>
        /// Maps a license ID to a boxed usage count; its lock also guards m_oEquivalencyInfoHash.
        /// </summary>
        private Hashtable m_oUsedFeatureHash = new Hashtable(53);
        /// <summary>
        /// Its lock also guards m_nClusteredNodeCount.
        /// </summary>
        private Dictionary<int, int> m_oClusteredFeatureUsage = new Dictionary<int, int>();
        private Hashtable m_oEquivalencyInfoHash = new Hashtable(11);
        private int m_nClusteredNodeCount = 0;
    }
}
