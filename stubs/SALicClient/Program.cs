/*
 * Example client of the SAL licence server, standing in for the licensing client (outside code).
 * Over WCF it gets a connection key for a session of this machine, pings the server (the boot
 * Guid comes back; also over Remoting), asks for a feature licence, opens two more sessions of
 * this machine, and runs an operation with a wrong key; it prints each answer and closes its
 * connections.
 *
 *   SALicClient.exe [wcfUrl] [remotingUrl]
 *   defaults: http://localhost:3581/SAL/ILicInterface  http://localhost:2424/LicInterface
 */
using System;
using System.Net;
using System.ServiceModel;

using ACLicInf;
using Galtarix.SAL.Inf;

namespace SALicClient
{
    static class Program
    {
        // The feature asked for: license ID 11 (Workstation).
        const int FeatureLicenseId = 11;

        static int Main(string[] args)
        {
            string wcfUrl = args.Length > 0 ? args[0] : "http://localhost:3581/SAL/ILicInterface";
            string remotingUrl = args.Length > 1 ? args[1] : "http://localhost:2424/LicInterface";
            var factory = new ChannelFactory<ISALicInterface>(new BasicHttpBinding(), new EndpointAddress(wcfUrl));
            ISALicInterface server = factory.CreateChannel();

            // A standalone server serves its own machine, named as its DNS host name.
            string machine;
            try { machine = Dns.GetHostEntry("").HostName; }
            catch (Exception) { machine = Dns.GetHostName(); }

            Guid bootGuid = Guid.Empty;
            long key1 = GetKey(server, machine + ":1", ref bootGuid);
            Console.WriteLine("Ping (WCF): {0}{1}", server.Ping(), server.Ping() == bootGuid ? " = boot Guid" : "");
            var legacy = (ILicInterface)Activator.GetObject(typeof(ILicInterface), remotingUrl);
            Console.WriteLine("Ping (Remoting): {0}", legacy.Ping());

            Execute(server, "Request feature license " + FeatureLicenseId, key1, bootGuid,
                LicOperationEnum.SALicOpRequestFeatureLicense, FeatureLicenseId, 0);

            long key2 = GetKey(server, machine + ":2", ref bootGuid);
            long key3 = GetKey(server, machine + ":3", ref bootGuid);
            Execute(server, "Check feature license with a wrong key", 999999, bootGuid,
                LicOperationEnum.SALicOpCheckFeatureLicense, FeatureLicenseId);

            foreach (long key in new[] { key1, key2, key3 })
            {
                if (key >= 0)
                    Execute(server, "Close connection " + key, key, bootGuid, LicOperationEnum.SALicOpCloseLicConn);
            }
            factory.Close();
            return 0;
        }

        static long GetKey(ISALicInterface server, string session, ref Guid bootGuid)
        {
            long key = -1;
            SALicSrvExceptionWcf error = null;
            server.GetLicSrvKeyWithException(session, "SALicClient", ref key, ref bootGuid, ref error);
            if (error != null)
            {
                Console.WriteLine("Key for session {0}: refused, {1}", session, error.Message);
                return -1;
            }
            Console.WriteLine("Key for session {0}: {1}, boot Guid {2}", session, key, bootGuid);
            return key;
        }

        static void Execute(ISALicInterface server, string what, long key, Guid bootGuid, LicOperationEnum operation, params object[] arguments)
        {
            object ret = null;
            object[] refArgs = null;
            SALicSrvExceptionWcf error = null;
            server.ExecuteWithException(key, bootGuid, (int)operation, arguments, ref ret, ref refArgs, ref error);
            Console.WriteLine("{0}: {1}", what, error == null ? "done" : "refused, " + error.Message);
        }
    }
}
