using System.IO;

namespace WelraNia.UI.Common.Utilities
{
    /// <summary>
    /// A lock on a file named after an application id, held while the application runs. Where named
    /// mutexes stay inside one process (Mono), this lock is still seen by every process.
    /// </summary>
    public static class InstanceLock
    {
        /// <summary>
        /// Takes the lock and returns the file that holds it, to be kept open while the application
        /// runs; null when another process holds it.
        /// </summary>
        public static FileStream Take(string appId)
        {
            var file = new FileStream(Path.Combine(Path.GetTempPath(), appId + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                file.Lock(0, 1);
                return file;
            }
            catch (IOException)
            {
                file.Dispose();
                return null;
            }
        }
    }
}
