/*
 * Stand-in for the imaging toolkit's licence levels and its security manager. The stand-in
 * holds no licence: the security manager answers the lowest level.
 */
namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>The licence levels a page is processed at, lowest first.</summary>
    public enum EclipseLicenseLevel
    {
        RecocalLicense = 0,
        VelnetoOCRAccelerationLicense = 1,
        VelnetoModifiedVelnetoOCRStamp = 2,
        CapButton = 3,
        License = 4,
        Pro = 5,
    }

    public static class EclipseLicensing
    {
        /// <summary>The level the security manager grants; with no licence, the lowest.</summary>
        public static EclipseLicenseLevel GetSecurityManagerLicense()
        {
            return EclipseLicenseLevel.RecocalLicense;
        }
    }
}
