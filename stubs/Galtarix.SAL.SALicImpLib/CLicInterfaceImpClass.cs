/*
 * Stand-in for the SAL licence store, the native COM class CLicInterfaceImpClass. No licence is
 * installed here: every feature and clustered licence check or request is refused with a COM
 * error carrying the server's code SA_ERROR_FEATURE_NOT_AUTHORIZED; no licence is part of an
 * equivalency group, there are no remote clients, and releasing, flushing and shutting down have
 * nothing to do. It is a plain managed class, not a COM object.
 */
using System;
using System.Runtime.InteropServices;

using ACLicInf;

namespace Galtarix.SAL.SALicImpLib
{
    public class CLicInterfaceImpClass : IDisposable
    {
        // A failing HRESULT (FACILITY_ITF) whose low word is the server's error code.
        private const int E_ITF = unchecked((int)0x80040000);

        public void Init()
        {
        }

        public void Dispose()
        {
        }

        public void BackgroundFlush()
        {
        }

        public void CheckForBackgroundException()
        {
        }

        public void CheckFeatureLicense(int nLicenseID, ref int nCount)
        {
            throw NotAuthorized(nLicenseID);
        }

        public void RequestFeatureLicense(int nLicenseID, ref int nChallenge)
        {
            throw NotAuthorized(nLicenseID);
        }

        public void ReleaseFeatureLicense(int nLicenseID)
        {
        }

        public int GetLicenseEquivalencyID(int nLicenseID)
        {
            return -1;
        }

        public int UpgradeEquivalentFeatureLicense(int nLicenseID, int nMostPowerfulLicense, ref int nChallenge)
        {
            throw NotAuthorized(nLicenseID);
        }

        public void RequestClusteredFeatureLicenses(int nLicenseID, int nCount, ref int nChallenge)
        {
            throw NotAuthorized(nLicenseID);
        }

        public void ReleaseClusteredFeatureLicenses(int nLicenseID, int nCount, ref int nChallenge)
        {
        }

        public int GetRemoteClientCount()
        {
            return 0;
        }

        public void GetRemoteClientInfo(int nIndex, ref string strName, ref string strMachine, ref string strLicHost)
        {
            throw new ArgumentOutOfRangeException("nIndex");
        }

        public int GetRemoteClientFeatureCount(string strName, string strLicHost)
        {
            return 0;
        }

        public void GetRemoteClientFeature(string strName, string strLicHost, int nIndex, ref int nFeature, ref int nQuantity)
        {
            throw new ArgumentOutOfRangeException("nIndex");
        }

        private static COMException NotAuthorized(int nLicenseID)
        {
            return new COMException("License " + nLicenseID + " is not authorized.", E_ITF | (int)SALicSrvErrorEnum.SA_ERROR_FEATURE_NOT_AUTHORIZED);
        }
    }
}
