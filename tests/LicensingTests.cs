/*
 * Starts the licence server in-process for each test, on localhost ports found free just before,
 * and talks to it through a WCF basic-HTTP channel of its contract. A client first asks for a key
 * for a session string of the form host:number, and the reply also fills in the server's boot
 * Guid. Every later operation sends that key together with the same Guid. The tests cover the
 * session limit without an enterprise licence, refused machines, wrong or stale keys, and feature
 * refusal. They also restart the server beside a foreign HTTP Remoting channel and check the exit
 * codes of the LicenseCheck program called through reflection.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.ServiceModel;
using ACLicInf;
using Galtarix.SAL.Inf;
using Galtarix.SAL.Server;
using Xunit;

namespace WelraNia.Tests
{
    /// <summary>The SAL licence server (040 + 041) through its WCF contract, and LicenseCheck (035).</summary>
    public class LicensingTests
    {
        /// <summary>
        /// The SAL server started as its service starts it (Remoting and WCF on free localhost
        /// ports), and a WCF basic-HTTP client of its contract.
        /// </summary>
        private sealed class Server : IDisposable
        {
            /// <summary>
            /// DebugStart and DebugStop bracket the server's life: the constructor starts it and
            /// Dispose stops it.
            /// </summary>
            private readonly SAService service = new SAService();
            private readonly ChannelFactory<ISALicInterface> factory;
            public readonly ISALicInterface Client;
            /// <summary>
            /// Guid.Empty until the first Key call overwrites it; Execute then sends it back on
            /// every operation.
            /// </summary>
            public Guid BootGuid;

            // A standalone server serves the machine named as its own DNS host name.
            public static readonly string Machine = GetMachine();

            public Server()
            {
                // One port value goes into both the service's -wcfport option and the client's
                // address; the Remoting -port gets a second, separate free port.
                int wcfPort = FreePort();
                service.DebugStart(new[] { "-debug", "-wcfport:" + wcfPort, "-port:" + FreePort() });
                // Twenty seconds bounds each call, so a server that does not answer fails the test
                // instead of hanging it.
                var binding = new BasicHttpBinding { SendTimeout = TimeSpan.FromSeconds(20) };
                factory = new ChannelFactory<ISALicInterface>(binding, new EndpointAddress("http://localhost:" + wcfPort + "/SAL/ILicInterface"));
                Client = factory.CreateChannel();
            }

            /// <summary>
            /// Returns the key the server assigned, or -1 if the call leaves it untouched; any
            /// refusal comes back in error.
            /// </summary>
            public long Key(string session, out SALicSrvExceptionWcf error)
            {
                long key = -1;
                error = null;
                // BootGuid goes by ref so the reply overwrites it, and later Execute calls match
                // the running server.
                Client.GetLicSrvKeyWithException(session, "test", ref key, ref BootGuid, ref error);
                return key;
            }

            /// <summary>
            /// Runs one operation under the key and the stored boot Guid, dropping the return value
            /// and ref arguments; only the error, null on success, is returned.
            /// </summary>
            public SALicSrvExceptionWcf Execute(long key, LicOperationEnum operation, params object[] args)
            {
                object ret = null;
                object[] refArgs = null;
                SALicSrvExceptionWcf error = null;
                Client.ExecuteWithException(key, BootGuid, (int)operation, args, ref ret, ref refArgs, ref error);
                return error;
            }

            public void Dispose()
            {
                // Abort instead of Close, so disposal does not wait on the channel before the
                // service stops.
                factory.Abort();
                service.DebugStop();
            }

            private static int FreePort()
            {
                // Port 0 lets the system choose a free loopback port; the listener stops again at
                // once so the server can bind that port.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                return port;
            }

            private static string GetMachine()
            {
                // The host entry of the empty name gives the DNS host name; if resolving fails,
                // the plain host name is used.
                try { return Dns.GetHostEntry("").HostName; }
                catch (Exception) { return Dns.GetHostName(); }
            }
        }

        /// <summary>
        /// Session 1 of this machine gets a key and the boot Guid, Ping returns that same Guid, and
        /// a request for feature 11 with argument 0 is refused as not authorized.
        /// </summary>
        [Fact]
        public void ClientGetsKeyPingsAndIsRefusedAFeatureLicense()
        {
            using (var server = new Server())
            {
                SALicSrvExceptionWcf error;
                long key = server.Key(Server.Machine + ":1", out error);
                Assert.Null(error);
                Assert.NotEqual(Guid.Empty, server.BootGuid);
                Assert.Equal(server.BootGuid, server.Client.Ping());

                error = server.Execute(key, LicOperationEnum.SALicOpRequestFeatureLicense, 11, 0);
                Assert.NotNull(error);
                Assert.Equal((int)SALicSrvErrorEnum.SA_ERROR_FEATURE_NOT_AUTHORIZED, error.Error);
            }
        }

        /// <summary>
        /// Sessions 1 and 2 fill the two places, so session 3 is refused with the
        /// enterprise-licence error until closing session 2's only connection frees a place.
        /// </summary>
        [Fact]
        public void AtMostTwoSessionsOfAMachineWithoutEnterpriseLicense()
        {
            using (var server = new Server())
            {
                SALicSrvExceptionWcf error;
                server.Key(Server.Machine + ":1", out error);
                Assert.Null(error);
                long key2 = server.Key(Server.Machine + ":2", out error);
                Assert.Null(error);
                // A second connection of a session shares its host and is no new session.
                server.Key(Server.Machine + ":1", out error);
                Assert.Null(error);

                server.Key(Server.Machine + ":3", out error);
                Assert.Equal((int)SALicSrvErrorEnum.SA_ERROR_NO_ENTERPRISE_LICENSE, error.Error);
                Assert.Equal(SALicClientErrResponseEnum.SALicClientErrConnectException, error.ClientResponse);

                // Clustered sessions are not counted.
                server.Key(Server.Machine + ":3:0::cluster1", out error);
                Assert.Null(error);

                // Closing the last connection of a session frees its place.
                Assert.Null(server.Execute(key2, LicOperationEnum.SALicOpCloseLicConn));
                server.Key(Server.Machine + ":3", out error);
                Assert.Null(error);
            }
        }

        /// <summary>
        /// A session naming another host is refused as a wrong licence server. A key off by one, a
        /// key sent with a fresh boot Guid and a key whose connection was closed are each refused
        /// as an invalid server key.
        /// </summary>
        [Fact]
        public void WrongKeysAndOtherMachinesAreRefused()
        {
            using (var server = new Server())
            {
                SALicSrvExceptionWcf error;
                server.Key("other-machine:1", out error);
                Assert.Equal((int)SALicSrvErrorEnum.SA_ERROR_INVALID_SAL_LICENSE_SERVER, error.Error);

                long key = server.Key(Server.Machine + ":1", out error);
                Assert.Null(error);
                error = server.Execute(key + 1, LicOperationEnum.SALicOpCheckFeatureLicense, 11);
                Assert.Equal((int)SALicSrvErrorEnum.SA_ERROR_INVALID_LIC_SERVER_KEY, error.Error);
                Assert.Equal(SALicClientErrResponseEnum.SALicClientErrFailLicenseServerConnection, error.ClientResponse);

                // A key of an earlier start of the server (another boot Guid).
                object ret = null;
                object[] refArgs = null;
                SALicenseInfo info = null;
                // GetLicenseInfo takes the boot Guid explicitly, so a random new one stands for
                // another start of the server; info stays null on refusal.
                server.Client.GetLicenseInfo(key, Guid.NewGuid(), (int)LicOperationEnum.SALicOpCheckFeatureLicense, new object[] { 11 }, ref ret, ref refArgs, ref info, ref error);
                Assert.Equal((int)SALicSrvErrorEnum.SA_ERROR_INVALID_LIC_SERVER_KEY, error.Error);
                Assert.Null(info);

                // A closed connection's key.
                Assert.Null(server.Execute(key, LicOperationEnum.SALicOpCloseLicConn));
                error = server.Execute(key, LicOperationEnum.SALicOpCheckFeatureLicense, 11);
                Assert.Equal((int)SALicSrvErrorEnum.SA_ERROR_INVALID_LIC_SERVER_KEY, error.Error);
            }
        }

        private static int LicenseCheck(params string[] args)
        {
            var main = Assembly.Load("LicenseCheck").GetType("LicenseCheck.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            // The string array is wrapped in an object array because Main takes a single string[]
            // parameter; the cast int is the program's exit code.
            return (int)main.Invoke(null, new object[] { args });
        }

        /// <summary>
        /// An HttpChannel on a system-chosen port is registered process-wide first, and the server,
        /// limited to the legacy WCF type, must still start, stop and start again beside it.
        /// </summary>
        [Fact]
        public void TheServerStartsAgainAfterStopBesideAnHttpChannelRegisteredElsewhere()
        {
            var channel = new HttpChannel(0);
            ChannelServices.RegisterChannel(channel, false);
            try
            {
                var server = new SALicSvr();
                server.Init(new SALicSvrOptions { WcfServerType = eSALLicSvrWcfType.LEGACYONLY });
                server.Start();
                server.Stop();
                server.Start();
                server.Stop();
            }
            finally
            {
                // Unregistering in finally keeps this process-wide registration from reaching
                // other tests even if the server throws.
                ChannelServices.UnregisterChannel(channel);
            }
        }

        /// <summary>
        /// The /g forms with /k or /n return 1, while the /x form and an empty argument list return
        /// 3.
        /// </summary>
        [Fact]
        public void LicenseCheckFormsReturnTheLicenceManagersRefusal()
        {
            Assert.Equal(1, LicenseCheck("/g", "123", "/k", "KEY"));
            Assert.Equal(1, LicenseCheck("/g", "123", "/n", "1"));
            Assert.Equal(3, LicenseCheck("/g", "123", "/x", "1"));
            Assert.Equal(3, LicenseCheck());
        }
    }
}
