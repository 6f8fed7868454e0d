using System.IO;
using System.ServiceModel;

namespace VRSRepositoryServer.Services
{
    /// <summary>
    /// Represents a file upload message with a header / body style.
    /// </summary>
    [MessageContract]
    public class FileUploadMessage
    {
        /// <summary>
        /// Represents the virtual path of a file that the client is uploading to the server.
        /// </summary>
        [MessageHeader(MustUnderstand = true)]
        public string VirtualPath { get; set; }

        /// <summary>
        /// Represents the data stream of a file that the client is uploading to the server.
        /// </summary>
        [MessageBodyMember(Order = 1)]
        public Stream DataStream { get; set; }
    }
}
