using System;

namespace VRSRepositoryServer.Services
{
    /// <summary>
    /// serializiable representation of a storage file
    /// </summary>
    [Serializable]
    public class StorageFileInfo
    {
        public string VirtualPath { get; set; }
        public long Size { get; set; }
        public string ScannerName { get; set; }
        public bool Profile { get; set; }
    }
}
