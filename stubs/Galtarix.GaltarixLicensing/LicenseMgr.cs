/*
 * Stand-in for the licensing library's licence manager (KLC). There is no licence server here:
 * configuring one keeps its name, and every ping fails. The machine ID is a hash of the machine
 * name. It knows no registration algorithm: each registration code it gives is a new random value
 * that no typed code matches.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Galtarix.GaltarixLicensing.KLC
{
    public class LicenseMgr
    {
        private static LicenseMgr s_Instance;

        public static LicenseMgr getInstance()
        {
            return s_Instance ?? (s_Instance = new LicenseMgr());
        }

        public string SALicServerName { get; private set; } = string.Empty;

        public string SALicServerSerialNumber { get { return string.Empty; } }

        public string SALicServerProductCode { get { return string.Empty; } }

        public string SALicServerMachineID { get { return string.Empty; } }

        public string GetPublicMachineId()
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName));
                return BitConverter.ToString(hash, 0, 8).Replace("-", string.Empty);
            }
        }

        /// <summary>Sets the licence server's name and returns the names it replaces.</summary>
        public string[] ConfigureSalLicenseServer(string serverName, string[] backupServers)
        {
            string[] oldNames = string.IsNullOrEmpty(SALicServerName) ? new string[0] : new[] { SALicServerName };
            SALicServerName = serverName;
            return oldNames;
        }

        public void PingSalLicenseServer()
        {
            throw new InvalidOperationException(string.Format("The license server '{0}' cannot be reached.", SALicServerName));
        }

        public string GetRegistrationCode(string registrationText)
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
