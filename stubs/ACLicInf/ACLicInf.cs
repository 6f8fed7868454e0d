/*
 * Stand-in for the SAL licensing COM interfaces (ACLicInf), written from the licence server's
 * calls: the legacy (Remoting) interface of the server, its operations and its error codes. The
 * server's error codes are the 8000-9999 range of its own SALicErrorCodes.
 */
using System;

namespace ACLicInf
{
    /// <summary>The legacy interface of the licence server, served over .NET Remoting.</summary>
    public interface ILicInterface
    {
        byte[] GetLicSrvKey(string strHost, string strName, ref long lLicServerKey, ref Guid oBootGuid);

        byte[] Execute(long lLicServerKey, Guid oBootGuid, LicOperationEnum eOperation, object[] oArgArray, ref object oReturn, ref object[] oRefArgArray);

        Guid Ping();
    }

    /// <summary>Licence information handed to clients.</summary>
    public interface ILicenseInfo
    {
    }

    /// <summary>The operations a client executes on a connection.</summary>
    public enum LicOperationEnum
    {
        SALicOpCloseLicConn = 0,
        SALicOpCheckFeatureLicense = 1,
        SALicOpRequestFeatureLicense = 2,
        SALicOpReleaseFeatureLicense = 3,
        SALicOpRequestClusteredFeatureLicenses = 4,
        SALicOpGetLicSrvHostList = 5,
        SALicOpLicenseGetListOfRemoteClients = 6,
    }

    /// <summary>The licence server's error codes.</summary>
    public enum SALicSrvErrorEnum
    {
        SA_ERROR_FEATURE_NOT_AUTHORIZED = 8001,
        SA_ERROR_UNSPECIFIED_ERROR = 8005,
        SA_ERROR_LICENSEOUTOFRANGE = 8009,
        SA_ERROR_NON_COM_EXCEPTION = 9001,
        SA_ERROR_INVALID_SAL_LICENSE_SERVER = 9003,
        SA_ERROR_INVALID_LIC_SERVER_KEY = 9004,
        SA_ERROR_MAX_CONNS = 9005,
        SA_ERROR_NO_ENTERPRISE_LICENSE = 9006,
    }
}
