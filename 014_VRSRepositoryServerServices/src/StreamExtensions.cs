/*
 * Copies one stream into another in 2048-byte chunks until Read returns zero; neither stream is
 * flushed, closed or rewound here.
 */
using System.IO;

namespace VRSRepositoryServer.Services
{
    public static class StreamExtensions
    {

        public static void CopyTo(this Stream input, Stream output)
        {
            var buffer = new byte[2048];
            int count = 0;

            while ((count = input.Read(buffer, 0, 2048)) > 0)
            {
                output.Write(buffer, 0, count);
            }

        }
    }
}
