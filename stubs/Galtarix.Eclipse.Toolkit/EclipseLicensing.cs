/*
 * Stand-in for the imaging toolkit's licence levels and its security manager. The stand-in
 * holds no licence: the security manager answers the lowest level.
 */
namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>The licence levels, lowest first.</summary>
    public enum EclipseLicenseLevel
    {
        CapButton = 0,
        RecocalLicense,
        VelnetoOCRAccelerationLicense,
        VelnetoModifiedVelnetoOCRStamp,
        License,
        Pro,
    }

    public static class EclipseLicensing
    {
        /// <summary>The level the security manager grants; with no licence, the lowest.</summary>
        public static EclipseLicenseLevel GetSecurityManagerLicense()
        {
            return EclipseLicenseLevel.CapButton;
        }
    }
}
