/*
 * Queues image files for conversion to single-page TIF sheets on a background thread, and raises
 * events for each sheet it produces, for each failure, and when the import finishes.
 * Import(string[]) and Import(folder) start a batch: they reset state through PrepareToImport, fix
 * the total up front, and then hand each file to ImportFile. ImportFile enqueues under _queueLock
 * and starts the worker if none is running. ImportFileProc drains the queue, converts each file
 * through ImageImport into TemporaryFolder, and emits output sheets or an error sheet.
 * CheckImportDone raises Completed once the processed count reaches the total or Stop was called,
 * and Completed also deletes the temporary folder. NewSheetReady and ImportError are raised on the
 * worker thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit.ImageSources;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.UI.ScanManagerFS.EventArguments;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;

namespace WelraNia.UI.ScanManagerFS
{
    /// <summary>
    /// Carries a failure reported through ImportError, either an exception built from a toolkit
    /// status text or one caught in the worker loop.
    /// </summary>
    public class ImportErrorEventArgs : EventArgs
    {
        public Exception Exception{ get; private set;}

        public ImportErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }
    }

    internal class ImageImporter
    {
        public event EventHandler<SheetReadyEventArgs> NewSheetReady;

        private void OnNewSheetReady(Sheet sheet)
        {
            if (NewSheetReady != null)
            {
                NewSheetReady(this, new SheetReadyEventArgs(sheet));
            }
        }

        public event EventHandler Completed;

        private void OnCompleted()
        {
            if (Completed != null)
            {
                Completed(this, EventArgs.Empty);
            }

            CleanUp();
        }

        public event EventHandler<ImportErrorEventArgs> ImportError;

        private void OnImportError(Exception exception)
        {
            if (ImportError != null)
            {
                ImportError(this, new ImportErrorEventArgs(exception));
            }
        }

   
        /// <summary>
        /// Set by Stop from any thread and read by the worker between images, sheets and files;
        /// only PrepareToImport resets it.
        /// </summary>
        private bool _stopImport;
        /// <summary>
        /// True while a batch started by Import is being enqueued, so ImportFile leaves
        /// _totalFilesToImport alone; CleanUp clears it.
        /// </summary>
        private bool _importFileList;
        /// <summary>
        /// Compared with _importedFile in CheckImportDone to decide when the import is complete.
        /// </summary>
        private int _totalFilesToImport;
        private int _importedFile;
        private Queue<string> _importQueue;
        private Thread _workingThread;
        private readonly object _queueLock = new object();
        /// <summary>
        /// Read and cleared under _queueLock, so ImportFile can tell whether it must start a worker
        /// or can rely on the running one.
        /// </summary>
        private bool _isWorkingThreadRunning;
        private string _temporaryFolder;

        /// <summary>
        /// The name is built once from the temp path and the 12-hour time, e.g. 14:15:30 gives
        /// "IDest_021530", and it is kept for the instance's lifetime, so later imports reuse the
        /// same path after CleanUp deletes it.
        /// </summary>
        private string TemporaryFolder
        {
            get
            {
                if (string.IsNullOrEmpty(_temporaryFolder))
                {
                    _temporaryFolder = Path.Combine(Path.GetTempPath(), string.Format("{0}_{1}", "IDest", DateTime.Now.ToString("hhmmss")));
                }
                return _temporaryFolder;
            }
        }

        public ImageImporter()
        {
            _stopImport = false;
            _importFileList = false;
            _totalFilesToImport = 0;
            _importedFile = 0;

            KeepMasterImage = false;
            ImportFilter = "*.tif;*.pdf;*.bmp;*.jpg;*.gif;*.png";

            _isWorkingThreadRunning = false;
        }

        /// <summary>
        /// Semicolon-separated wildcard patterns; only the folder import applies them, through
        /// FilterFiles.
        /// </summary>
        public string ImportFilter { get; set; }

        public bool KeepMasterImage { get; set; }

        /// <summary>
        /// Creates the queue, so it has to run before anything is enqueued; replacing the queue
        /// discards any entries still pending.
        /// </summary>
        private void PrepareToImport()
        {
            if (!Directory.Exists(TemporaryFolder))
            {
                Directory.CreateDirectory(TemporaryFolder);
            }

            _importedFile = 0;
            _totalFilesToImport = 0;
            _importQueue = new Queue<string>();
            _stopImport = false;
        }

        /// <summary>
        /// Folder deletion errors are swallowed. Clearing the batch flag lets later single
        /// ImportFile calls count themselves again.
        /// </summary>
        private void CleanUp()
        {
            if (Directory.Exists(TemporaryFolder))
            {
                try
                {
                    Directory.Delete(TemporaryFolder, true);
                }
                catch (Exception)
                {
                }
            }
            _importFileList = false;
        }

        private void ImportFileProc()
        {
            // Paired with ImageStorage.Terminate in the finally block, so each worker thread
            // initializes and terminates storage once.
            ImageStorage.Initialize();
            _isWorkingThreadRunning = true;

            try
            {
                while (true)
                {
                    string filePath;
                    // Dequeuing under the lock lets ImportFile enqueue concurrently; an empty
                    // queue ends the loop.
                    lock (_queueLock)
                    {
                        if (_importQueue.Count == 0)
                        {
                            break;
                        }
                        filePath = _importQueue.Dequeue();
                    }

                    // An earlier Completed may have deleted the folder through CleanUp, so it is
                    // recreated before each conversion.
                    if (!Directory.Exists(TemporaryFolder))
                    {
                        Directory.CreateDirectory(TemporaryFolder);
                    }

                    ImportedImages[] importedImages;
                    int status;
                    // Statuses 0, -1 and -1002 are treated as having produced importedImages to
                    // walk; any other status becomes an ImportError carrying the toolkit's text
                    // for that status.
                    if ((status = ImageImport.ImportImage2SingleTif (new []{filePath}, TemporaryFolder, out importedImages)) == 0 || status == -1 || status == -1002)
                    {
                        // TakeWhile stops handing out further images as soon as Stop sets
                        // _stopImport.
                        foreach (var importedImage in importedImages.TakeWhile(importedImage => !_stopImport))
                        {
                            // A nonzero per-image status is turned into a placeholder error sheet,
                            // so the source file still yields a sheet.
                            if (importedImage.Status != 0)
                            {
                                var sheet = CreateErrorSheet(filePath, importedImage.Status);
                                OnNewSheetReady(sheet);
                            }
                            else
                            {
                                if (importedImage.OutputSheets != null)
                                {
                                    foreach (var sheet in importedImage.OutputSheets.TakeWhile(sheet => !_stopImport))
                                    {
                                        if (sheet == null)
                                        {
                                            continue;
                                        }

                                        // Unless KeepMasterImage is set, the master image replaces
                                        // the output image on disk before the sheet is handed to
                                        // listeners.
                                        if (importedImage.Status == 0 && !KeepMasterImage)
                                        {
                                            RemoveMaster(sheet);
                                        }
                                        OnNewSheetReady(sheet);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        var statusMessage = ToolkitManager.StatusToErrorText(status);
                        OnImportError(new Exception(statusMessage));
                    }

                    // A file interrupted by Stop is not counted, but CheckImportDone still
                    // completes because _stopImport is set.
                    if (!_stopImport)
                    {
                        _importedFile++;     
                    }
                    
                    // Checking after every file lets Completed fire as soon as the last file is
                    // done; with a total of 3, the third file brings _importedFile to 3, and 3 >=
                    // 3 completes.
                    CheckImportDone();
                    
                    // Returning leaves any remaining queue entries unprocessed; the finally block
                    // does not restart a worker because _stopImport is set.
                    if (_stopImport)
                    {
                        return;
                    }
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch(Exception exception)
            {
                // Any other failure is reported, and setting _stopImport makes CheckImportDone
                // raise Completed and stops the finally block from restarting.
                OnImportError(exception);
                _stopImport = true;
                CheckImportDone();
            }
            finally
            {
                ImageStorage.Terminate();
                // A file can be enqueued after the loop saw an empty queue but before the flag is
                // cleared here. ImportFile then skipped starting a worker, so this block starts
                // one for the leftovers.
                lock (_queueLock)
                {
                    _isWorkingThreadRunning = false;
                    if (_importQueue.Count != 0 && !_stopImport)
                    {
                        StartWorkingThread();
                    }
                }
            }
        }

        private void CheckImportDone()
        {
            if (_importedFile >= _totalFilesToImport || _stopImport)
            {
                OnCompleted();
            }
        }

        /// <summary>
        /// Called while _queueLock is held, both from ImportFile and from the worker's finally
        /// block. If a worker is still marked running, it is aborted before the replacement starts.
        /// </summary>
        private void StartWorkingThread()
        {
            if (_isWorkingThreadRunning)
            {
                _workingThread.Abort();
            }

            _isWorkingThreadRunning = true;
            _workingThread = new Thread(()=> ImportFileProc());
            _workingThread.Start();
        }

        private void StopWorkingThread()
        {
            if (_isWorkingThreadRunning)
            {
                _workingThread.Abort();
            }
            _workingThread = null;
        }

        /// <summary>
        /// For each page that has a master, the output file is deleted and the master image is
        /// renamed to the output's old path, so the page keeps its output path but now holds the
        /// master's content.
        /// </summary>
        private static void RemoveMaster(Sheet sheet)
        {
            foreach (Page page in sheet.Pages)
            {
                if (page.MasterImage != null)
                {
                    string path = page.OutputImage.Pathname;
                    page.OutputImage = page.MasterImage;
                    page.MasterImage = null;
                    File.Delete(path);
                    page.OutputImage.Rename(path);
                }
            }
        }

        /// <summary>
        /// Only raises the flag; the worker notices it between images, between sheets and after
        /// each file.
        /// </summary>
        public void Stop()
        {
            _stopImport = true;
        }

        public void Import(string[] fileList)
        {
            // The batch flag is set before PrepareToImport so that ImportFile does not reset the
            // total fixed on the next line.
            _importFileList = true;
            PrepareToImport();
            _totalFilesToImport = fileList.Length;

            foreach (var file in fileList.TakeWhile(file => !_stopImport))
            {
                ImportFile(file);
            }

            // An empty list never starts a worker, so Completed is raised here directly.
            if (_totalFilesToImport == 0)
            {
                OnCompleted();
            }
        }

        public void Import(string folderPath, Form owner)
        {
            // A missing folder returns without raising Completed or ImportError.
            if (!Directory.Exists(folderPath))
            {
                return;
            }

            _importFileList = true;
            PrepareToImport();
            var directoryInfo = new DirectoryInfo(folderPath);

            var filteredFileInfos = FilterFiles(directoryInfo.GetFiles());
            _totalFilesToImport = filteredFileInfos.Length;


            foreach (var fileInfo in filteredFileInfos.TakeWhile(fileInfo => !_stopImport))
            {
                ImportFile(fileInfo.FullName);
            }

            if (_totalFilesToImport == 0)
            {
                OnCompleted();
            }
        }

        /// <summary>
        /// Outside a batch, a file enqueued while the worker runs adds 1 to the total; otherwise
        /// the call starts a fresh import with a total of 1.
        /// </summary>
        public void ImportFile(string filePath)
        {
            lock (_queueLock)
            {
                if (!_importFileList)
                {
                    if (_isWorkingThreadRunning)
                    {
                        _totalFilesToImport++;
                    }
                    else
                    {
                        PrepareToImport();
                        _totalFilesToImport = 1;
                    }
                }
                _importQueue.Enqueue(filePath);

                if (!_isWorkingThreadRunning)
                {
                    StartWorkingThread();
                }
            }
        }

        private FileInfo[] FilterFiles(IEnumerable<FileInfo> fileInfos)
        {
            // Splitting on ';' and '*' leaves bare extensions, e.g. "*.tif;*.pdf" gives ".tif" and
            // ".pdf", which are matched against FileInfo.Extension ignoring case, so "scan.TIF"
            // passes; an empty filter keeps every file.
            var filters = ImportFilter.Split(new []{';', '*'}, StringSplitOptions.RemoveEmptyEntries);
            if (filters.Length == 0)
            {
                return fileInfos.ToArray();
            }

            return fileInfos
                .SelectMany(fileInfo => filters, (fileInfo, s) => new {fileInfo, s})
                .Where(e => e.s.Equals(e.fileInfo.Extension, StringComparison.CurrentCultureIgnoreCase))
                .Select(e => e.fileInfo)
                .ToArray();

        }

        /// <summary>
        /// Copies DefaultOutputImage.tif from the application folder into a GUID-named folder under
        /// the toolkit temp folder as "&lt;name&gt;_error.tif", and wraps it in a one-page sheet
        /// whose master and output are the same image and which carries the failing status and its
        /// text.
        /// </summary>
        private Sheet CreateErrorSheet(string srcFilePath, int status)
        {
            var targetDir = Path.Combine(ToolkitManager.TempImageFolder, Path.GetFileNameWithoutExtension(srcFilePath) + "_" + Guid.NewGuid().ToString("N"));
            if (Directory.Exists(targetDir))
            {
                Directory.Delete(targetDir, true);
            }
            Directory.CreateDirectory(targetDir);

            var srcFile = Path.Combine(Application.StartupPath, "DefaultOutputImage.tif");
            var outputImagePath = Path.Combine(targetDir,
                string.Format("{0}_error.tif", Path.GetFileNameWithoutExtension(srcFilePath)));
            File.Copy(srcFile, outputImagePath, true);
            var image = new Image(outputImagePath);

            var statusMessage = ToolkitManager.StatusToErrorText(status);

            var sheet = new Sheet(
                new Page
                    {
                        MasterImage = image,
                        OutputImage = image,
                        ThumbnailImage = new Image(),
                        InputFilePath = srcFilePath,
                        InputFilePageCount = 1,
                        InputFilePageNumber = 1,
                        Status = status,
                        StatusMessage = statusMessage
                    });

            return sheet;
        }
    }
}
