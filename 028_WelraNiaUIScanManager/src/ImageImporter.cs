/*
 * Imports image files on a background thread and raises an event for each sheet produced. Callers
 * pass a list of paths, a folder filtered by ImportFilter, or single files. Each path goes into a
 * queue guarded by _queueLock. A worker thread takes paths one at a time, converts each with
 * ImportImage2SingleTif into a temporary folder, and raises NewSheetReady per output sheet, or per
 * error sheet for a failed image. After each file, a counter of finished files is compared with
 * the expected total. Once it is reached, or Stop has been called, Completed is raised and the
 * temporary folder is deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.Common;
using ImageSourceProcessingResult = Galtarix.Eclipse.Toolkit.ImageSources.ImportedImages;
using SheetReadyEventArgs = WelraNia.UI.ScanManager.EventArguments.SheetReadyEventArgs;

namespace WelraNia.UI.ScanManager {
    /// <summary>
    /// Passed to ImportError subscribers. The worker wraps a toolkit status it cannot handle in a
    /// new Exception carrying the status text, and passes any unexpected exception as is.
    /// </summary>
    public class ImportErrorEventArgs : EventArgs {
        public ImportErrorEventArgs (Exception exception) {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }

    internal class ImageImporter {
        /// <summary>
        /// Set by Stop or after an unexpected exception. It is checked between images and between
        /// sheets, so the worker stops raising sheets and returns after the current file.
        /// </summary>
        private bool _stopImport;
        /// <summary>
        /// True while a batch from an Import overload is queueing. It makes ImportFile keep the
        /// batch total set by Import instead of resetting counters per file. CleanUp clears it when
        /// the batch completes.
        /// </summary>
        private bool _importFileList;
        private int _totalFilesToImport;
        /// <summary>
        /// Files finished so far; a stopped file is not counted. CheckImportDone compares this with
        /// _totalFilesToImport.
        /// </summary>
        private int _importedFile;
        private Queue<string> _importQueue;
        private Thread _workingThread;
        /// <summary>
        /// Set before a worker starts and cleared in the worker's finally block under _queueLock.
        /// ImportFile reads it to decide whether a new thread is needed.
        /// </summary>
        private bool _isWorkingThreadRunning;
        private string _temporaryFolder;
        private readonly object _queueLock = new object();

        public event EventHandler<SheetReadyEventArgs> NewSheetReady;

        private void OnNewSheetReady (Sheet sheet) {
            if (NewSheetReady != null) NewSheetReady (
                this, new SheetReadyEventArgs (sheet));
        }

        public event EventHandler Completed;

        /// <summary>
        /// Completed handlers run before CleanUp deletes the temporary folder and clears
        /// _importFileList.
        /// </summary>
        private void OnCompleted () {
            if (Completed != null) Completed (this, EventArgs.Empty);
            CleanUp();
        }

        public event EventHandler<ImportErrorEventArgs> ImportError;

        private void OnImportError (Exception exception) {
            if (ImportError != null) ImportError (
                this, new ImportErrorEventArgs (exception));
        }

        /// <summary>
        /// Built once per instance from the system temp path and the current time. Later batches
        /// reuse the same path, which PrepareToImport creates and CleanUp deletes.
        /// </summary>
        private string TemporaryFolder {
            get {
                if (string.IsNullOrEmpty (_temporaryFolder)) {
                    _temporaryFolder = Path.Combine (
                        Path.GetTempPath (),
                        string.Format ("{0}_{1}",
                            "IDest",
                            DateTime.Now.ToString ("hhmmss")));
                }

                return _temporaryFolder;
            }
        }

        public string ImportFilter { get; set; }
        public bool KeepMasterImage { get; set; }

        public ImageImporter () {
            _stopImport = false;
            _importFileList = false;
            _totalFilesToImport = 0;
            _importedFile = 0;
            KeepMasterImage = false;
            // Semicolon-separated wildcard patterns. FilterFiles strips ';' and '*', so "*.tif"
            // becomes ".tif".
            ImportFilter = "*.tif;*.pdf;*.bmp;*.jpg;*.gif;*.png";
            _isWorkingThreadRunning = false;
        }

        /// <summary>
        /// Replaces the queue, so any paths still queued are dropped, and zeroes both counters.
        /// Called at the start of every batch and by ImportFile for a lone file when no import is
        /// under way.
        /// </summary>
        private void PrepareToImport() {
            if (!Directory.Exists (TemporaryFolder))
                Directory.CreateDirectory (TemporaryFolder);

            _importedFile = 0;
            _totalFilesToImport = 0;
            _importQueue = new Queue<string>();
            _stopImport = false;
        }

        /// <summary>
        /// A failed deletion is ignored and leaves the folder in place; _importFileList is still
        /// cleared.
        /// </summary>
        private void CleanUp() {
            if (Directory.Exists (TemporaryFolder)) {
                try {
                    Directory.Delete (TemporaryFolder, true);
                } catch (Exception) {}
            }

            _importFileList = false;
        }

        private void ImportFileProc() {
            // Initialized once per worker run and terminated in the finally block below, even when
            // the run ends by exception.
            ImageStorage.Initialize();
            _isWorkingThreadRunning = true;

            try {
                while (true) {
                    string filePath;
                    // Dequeuing under the lock lets ImportFile enqueue at the same time. An empty
                    // queue ends the loop.
                    lock (_queueLock) {
                        if (_importQueue.Count == 0) break;
                        filePath = _importQueue.Dequeue();
                    }
                    ImageSourceProcessingResult [] results;

                    var status = Galtarix.Eclipse.Toolkit.ImageSources.ImageImport.ImportImage2SingleTif (
                        new[] {filePath}, TemporaryFolder, out results);

                    // Statuses 0, -1 and -1002 are handled as having per-image results. Any other
                    // status yields one ImportError and no sheets for that file.
                    switch (status) {
                        case 0:
                        case -1:
                        case -1002:
                            foreach (var importedImage in results.TakeWhile (importedImage => !_stopImport)) {
                                // An image with a non-zero status becomes a placeholder sheet that
                                // carries the source path and the status text.
                                if (importedImage.Status != 0) {
                                    var sheet = CreateErrorSheet (filePath, importedImage.Status);
                                    OnNewSheetReady (sheet);
                                } else {
                                    if (importedImage.OutputSheets != null) {
                                        foreach (var sheet in importedImage.OutputSheets.TakeWhile (sheet => !_stopImport)) {
                                            if (sheet == null)
                                                continue;

                                            // Unless KeepMasterImage is set, the master image
                                            // replaces the output image on disk before the sheet
                                            // is raised.
                                            if (importedImage.Status == 0 && !KeepMasterImage)
                                                RemoveMaster (sheet);

                                            OnNewSheetReady (sheet);
                                        }
                                    }
                                }
                            }
                            break;

                        default:
                            var errorText = ToolkitManager.StatusToErrorText (status);
                            OnImportError (new Exception (errorText));
                            break;
                    }

                    // A stopped file is not counted; CheckImportDone still raises Completed
                    // because _stopImport is set.
                    if (!_stopImport) _importedFile++;
                    // Completed can be raised here on the worker thread, so its handlers run
                    // there. Example: with Import of 3 files, the third file makes the count 3, 3
                    // >= 3 fires Completed, and the next pass finds the queue empty.
                    CheckImportDone();
                    if (_stopImport) return;
                }
            } catch (ThreadAbortException) {
                /* no action needed */
            } catch (Exception error) {
                // The failure is reported, the import is marked stopped, and Completed is raised
                // so listeners still see the batch end.
                OnImportError (error);
                _stopImport = true;
                CheckImportDone();
            } finally {
                ImageStorage.Terminate();
                // ImportFile only enqueues while this flag is still true. A path added after the
                // loop saw an empty queue would be left waiting, so a new worker is started for it
                // here unless the import was stopped.
                lock (_queueLock) {
                    _isWorkingThreadRunning = false;
                    if (_importQueue.Count != 0 && !_stopImport) StartWorkingThread();
                }
            }
        }

        /// <summary>
        /// Example: a total of 3 completes when the third file finishes. Stop completes at once,
        /// whatever the count.
        /// </summary>
        private void CheckImportDone() {
            if (_importedFile >= _totalFilesToImport || _stopImport)
                OnCompleted();
        }

        /// <summary>
        /// A worker still flagged as running is aborted before a fresh thread starts working
        /// through the shared queue.
        /// </summary>
        private void StartWorkingThread() {
            if (_isWorkingThreadRunning) {
                _workingThread.Abort();
            }
            _isWorkingThreadRunning = true;
            _workingThread = new Thread (() => ImportFileProc());
            _workingThread.Start();
        }

        private void StopWorkingThread() {
            if (_isWorkingThreadRunning)
                _workingThread.Abort();

            _workingThread = null;
        }

        /// <summary>
        /// For each page with a master image, the output file is deleted and the master is renamed
        /// to the output's path. The page keeps its output path but now holds the master's content.
        /// </summary>
        private static void RemoveMaster (Sheet sheet) {
            foreach (var page in sheet.Pages) {
                if (page.MasterImage != null) {
                    string imagePath = page.OutputImage.Pathname;
                    page.OutputImage = page.MasterImage;
                    page.MasterImage = null;
                    File.Delete (imagePath);
                    page.OutputImage.Rename (imagePath);
                }
            }
        }

        /// <summary>
        /// Example: "*.tif;*.pdf" gives ".tif" and ".pdf", matched against FileInfo.Extension
        /// ignoring case. A filter that yields no entries returns every file unchanged.
        /// </summary>
        private FileInfo [] FilterFiles (IEnumerable<FileInfo> fileInfos) {
            var filters = ImportFilter.Split (new [] {';', '*'},
                StringSplitOptions.RemoveEmptyEntries);

            if (filters.Length == 0)
                return fileInfos.ToArray();

            var fileList = (from fileInfo in fileInfos
                            from s in filters
                            where s.Equals (fileInfo.Extension, StringComparison.CurrentCultureIgnoreCase)
                            select fileInfo).ToArray();

            return fileList;
        }

        /// <summary>
        /// Copies DefaultOutputImage.tif from the application folder into a new folder under the
        /// toolkit's temp image folder. The GUID makes the name differ per call. The copy is both
        /// master and output image of a one-page sheet.
        /// </summary>
        private Sheet CreateErrorSheet (string srcFilePath, int status) {
            var temporaryFolder = Path.Combine (ToolkitManager.TempImageFolder,
                Path.GetFileNameWithoutExtension (srcFilePath) + "_" + Guid.NewGuid().ToString ("N"));

            if (Directory.Exists (temporaryFolder))
                Directory.Delete (temporaryFolder, true);

            Directory.CreateDirectory (temporaryFolder);
            var defaultErrorImage = Path.Combine (Application.StartupPath, @"DefaultOutputImage.tif");
            var destErrorImage = Path.Combine (temporaryFolder, string.Format ("{0}_error.tif",
                Path.GetFileNameWithoutExtension (srcFilePath)));
            File.Copy (defaultErrorImage, destErrorImage, true);
            var errorImage = new Image (destErrorImage);

            var erroredPage = new Page {
                MasterImage = errorImage,
                OutputImage = errorImage,
                ThumbnailImage = new Image(),
                InputFilePath = srcFilePath,
                InputFilePageCount = 1,
                InputFilePageNumber = 1,
                Status = status,
                StatusMessage = ToolkitManager.StatusToErrorText (status)
            };

            return new Sheet (erroredPage);
        }

        /// <summary>
        /// Only sets the flag; the worker acts on it between images and sheets, after which it
        /// raises Completed.
        /// </summary>
        public void Stop() {
            _stopImport = true;
        }

        /// <summary>
        /// The total is set before queueing, and _importFileList stops ImportFile from resetting it
        /// per file. The worker may start on the first path while the rest are still being queued.
        /// </summary>
        public void Import (string[] fileList) {
            _importFileList = true;
            PrepareToImport();
            _totalFilesToImport = fileList.Length;

            foreach (var file in fileList.TakeWhile (@file => !_stopImport)) {
                ImportFile (file);
            }
        }

        /// <summary>
        /// A missing folder returns with no events. Only files directly in the folder are listed,
        /// then filtered by ImportFilter.
        /// </summary>
        public void Import (string folderPath, Form owner) {
            if (!Directory.Exists (folderPath))
                return;

            _importFileList = true;
            PrepareToImport();
            var directoryInfo = new DirectoryInfo (folderPath);
            var fileInfos = FilterFiles (directoryInfo.GetFiles());
            _totalFilesToImport = fileInfos.Length;

            foreach (var file in fileInfos.TakeWhile (fileInfo => !_stopImport)) {
                ImportFile (file.FullName);
            }
        }

        /// <summary>
        /// Outside a batch, a file joins a running import if the worker is active, not stopped and
        /// still behind; otherwise a new one-file import starts. Example: 1 of 2 done, a new file
        /// makes the total 3.
        /// </summary>
        public void ImportFile (string filePath) {
            lock (_queueLock) {
                if (!_importFileList) {
                    if (_isWorkingThreadRunning && !_stopImport && _importedFile < _totalFilesToImport) {
                        _totalFilesToImport++;
                    } else {
                        PrepareToImport();
                        _totalFilesToImport = 1;
                    }
                }

                _importQueue.Enqueue (filePath);
                if (!_isWorkingThreadRunning) StartWorkingThread();
            }
        }
    }
}
