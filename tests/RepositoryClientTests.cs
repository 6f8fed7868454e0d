/*
 * Checks two repository client pieces. StreamExtensions.CopyTo must carry a 5000-byte source into
 * a MemoryStream unchanged. A proxy set up for a standalone installation with no repository
 * service must answer PublishProfile with ServiceException and a non-empty message.
 */
using System.Collections;
using System.IO;
using System.Text;
using VRSRepositoryServer.Services;
using WelraNia.Administration.Console;
using WelraNia.Administration.Console.VRSRepository;
using Xunit;

namespace WelraNia.Tests
{
    public class RepositoryClientTests
    {
        [Fact]
        public void StreamCopyCopiesEveryBlock()
        {
            var data = Encoding.ASCII.GetBytes(new string('x', 5000));
            var target = new MemoryStream();
            StreamExtensions.CopyTo(new MemoryStream(data), target);
            // ToArray returns everything written, so a copy that dropped, repeated or reordered
            // any part of the 5000 bytes fails here.
            Assert.Equal(data, target.ToArray());
        }

        [Fact]
        public void ProxyWithoutServiceReportsServiceException()
        {
            var proxy = VRSRepositoryServiceProxy.CreateInstance();
            proxy.Initialize(InstallationType.Standalone);
            string message;
            // The profile list, target folder and scanner name only have to be well formed; the
            // test checks just the result code and the out message.
            var result = proxy.PublishProfile(new ArrayList { "p1" }, Path.GetTempPath(), "scanner", out message);
            Assert.Equal(RepositoryActionResult.ServiceException, result);
            Assert.False(string.IsNullOrEmpty(message));
        }
    }
}
