using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;

namespace VRSRepositoryServer.Services
{
    /// <summary>
    /// The profile repository: one object answers every request (the host is built around it).
    /// Files are kept under RepositoryDirectory at their virtual paths: the profiles of a scanner in
    /// Profiles\&lt;scanner&gt; (name.cps), its training data in Profiles\&lt;scanner&gt;\APC, and
    /// a marker in Profiles\&lt;scanner&gt;\.deleted for each profile deleted from the repository,
    /// so that a download removes it on the workstations too.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class VRSRepositoryService : IVRSRepositoryService
    {
        private const string c_Profiles = "Profiles";
        private const string c_ProfileExt = ".cps";
        private const string c_Deleted = ".deleted";
        private const string c_APC = "APC";
        private const string c_PasswordFile = "Repository.pwd";

        public string RepositoryDirectory { get; set; }

        public event VRSRepositoryServerEventHandler FileRequested;
        public event VRSRepositoryServerEventHandler FileUploaded;
        public event VRSRepositoryServerEventHandler FileDeleted;
        public event VRSRepositoryServerEventHandler PasswordChanged;
        public event VRSRepositoryServerEventHandler PasswordChecked;
        public event VRSRepositoryServerEventHandler PasswordQueried;
        public event VRSRepositoryServerEventHandler ProfileListQueried;
        public event VRSRepositoryServerEventHandler TrainingFileListQueried;
        public event VRSRepositoryServerEventHandler LastPublishTimeQueried;

        /// <summary>
        /// A listed file: a profile by its name in Profiles\&lt;ScannerName&gt;, other files by their
        /// path below Profiles\&lt;ScannerName&gt;\APC. It is handed back as a copy in memory: WCF under
        /// Mono never disposes the stream, and the file left open could not be published again.
        /// </summary>
        public Stream GetFile(StorageFileInfo getFileInfo)
        {
            string path = getFileInfo.Profile
                ? Path.Combine(ScannerFolder(getFileInfo.ScannerName), getFileInfo.VirtualPath + c_ProfileExt)
                : Path.Combine(Path.Combine(ScannerFolder(getFileInfo.ScannerName), c_APC), getFileInfo.VirtualPath);
            string fileName = FullPath(path);
            Raise(FileRequested, path);
            return File.Exists(fileName) ? new MemoryStream(File.ReadAllBytes(fileName)) : null;
        }

        /// <summary>Stores the file at its virtual path; a profile put again is no longer deleted.</summary>
        public void PutFile(FileUploadMessage msg)
        {
            string fileName = FullPath(msg.VirtualPath);
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            using (FileStream file = File.Create(fileName))
            {
                StreamExtensions.CopyTo(msg.DataStream, file);
            }
            if (fileName.EndsWith(c_ProfileExt, StringComparison.OrdinalIgnoreCase))
            {
                File.Delete(Path.Combine(Path.Combine(Path.GetDirectoryName(fileName), c_Deleted),
                    Path.GetFileNameWithoutExtension(fileName)));
            }
            Raise(FileUploaded, msg.VirtualPath);
        }

        /// <summary>
        /// Deletes the profile "name.cps[:lock stamp]" of the scanner and leaves its marker in the
        /// scanner's .deleted folder.
        /// </summary>
        public void DeleteFile(StorageFileInfo deleteFileInfo)
        {
            string name = deleteFileInfo.VirtualPath.Split(':')[0];
            string folder = ScannerFolder(deleteFileInfo.ScannerName);
            string fileName = FullPath(Path.Combine(folder, name));
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            if (deleteFileInfo.Profile)
            {
                string marker = FullPath(Path.Combine(Path.Combine(folder, c_Deleted), Path.GetFileNameWithoutExtension(name)));
                Directory.CreateDirectory(Path.GetDirectoryName(marker));
                File.WriteAllText(marker, deleteFileInfo.VirtualPath);
            }
            Raise(FileDeleted, deleteFileInfo.VirtualPath);
        }

        /// <summary>
        /// The files of a folder: the profiles (names without .cps) or deletion markers of a
        /// scanner's folder, or every file below a training data (APC) folder.
        /// </summary>
        public StorageFileInfo[] List(string virtualPath)
        {
            string[] parts = (virtualPath ?? string.Empty).Split('\\', '/');
            string scanner = parts.Length > 1 ? parts[1] : string.Empty;
            bool training = parts[parts.Length - 1].Equals(c_APC, StringComparison.OrdinalIgnoreCase);
            string folder = FullPath(virtualPath ?? string.Empty);
            var files = new List<StorageFileInfo>();
            if (Directory.Exists(folder))
            {
                foreach (string fileName in Directory.GetFiles(folder, "*", training ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
                {
                    bool profile = fileName.EndsWith(c_ProfileExt, StringComparison.OrdinalIgnoreCase);
                    files.Add(new StorageFileInfo
                    {
                        VirtualPath = profile ? Path.GetFileNameWithoutExtension(fileName) : fileName.Substring(folder.Length + 1),
                        Size = new FileInfo(fileName).Length,
                        ScannerName = scanner,
                        Profile = profile
                    });
                }
            }
            Raise(training ? TrainingFileListQueried : ProfileListQueried, virtualPath);
            return files.ToArray();
        }

        public bool IsPasswordProtected()
        {
            bool isProtected = File.Exists(FullPath(c_PasswordFile));
            Raise(PasswordQueried, isProtected.ToString());
            return isProtected;
        }

        /// <summary>Sets the repository's password (kept as a hash); an empty one removes it.</summary>
        public bool SetPassword(string password)
        {
            string fileName = FullPath(c_PasswordFile);
            if (string.IsNullOrEmpty(password))
            {
                File.Delete(fileName);
            }
            else
            {
                File.WriteAllText(fileName, Hash(password));
            }
            Raise(PasswordChanged, string.IsNullOrEmpty(password) ? "removed" : "set");
            return true;
        }

        /// <summary>Returns an empty string when the password is right (or none is set), else the reason.</summary>
        public string CheckPassword(string password)
        {
            string fileName = FullPath(c_PasswordFile);
            string result = !File.Exists(fileName) || File.ReadAllText(fileName) == Hash(password ?? string.Empty)
                ? string.Empty : "Invalid password";
            Raise(PasswordChecked, result.Length == 0 ? "valid" : result);
            return result;
        }

        /// <summary>The time of the scanner's newest file, or DateTime.MinValue when none is published.</summary>
        public DateTime LastPublish(string scannerName)
        {
            string[] parts = (scannerName ?? string.Empty).Split('\\', '/');
            string folder = FullPath(ScannerFolder(parts[parts.Length - 1]));
            DateTime last = DateTime.MinValue;
            if (Directory.Exists(folder))
            {
                foreach (string fileName in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                {
                    DateTime written = File.GetLastWriteTime(fileName);
                    if (written > last)
                    {
                        last = written;
                    }
                }
            }
            Raise(LastPublishTimeQueried, scannerName);
            return last;
        }

        private static string ScannerFolder(string scannerName)
        {
            return Path.Combine(c_Profiles, scannerName ?? string.Empty);
        }

        /// <summary>The file of a virtual path (either separator), which must lie in the repository.</summary>
        private string FullPath(string virtualPath)
        {
            string root = Path.GetFullPath(RepositoryDirectory.Replace('\\', Path.DirectorySeparatorChar)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(root, virtualPath.Replace('\\', Path.DirectorySeparatorChar)));
            if (!(fullPath + Path.DirectorySeparatorChar).StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new FaultException("Invalid path: " + virtualPath);
            }
            return fullPath.TrimEnd(Path.DirectorySeparatorChar);
        }

        private static string Hash(string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
            }
        }

        private void Raise(VRSRepositoryServerEventHandler handler, string info)
        {
            if (handler != null)
            {
                handler(this, new VRSRepositoryServerEventArgs(info));
            }
        }
    }
}
