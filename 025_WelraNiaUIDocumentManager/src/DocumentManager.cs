/*
 * Manages the pages of a scanned document on top of DocumentBase and writes them out as image, PDF
 * or OCR files. Sheets from the scan manager's NewSheetAvailable event are split into front and
 * back pages and appended, each renamed to a random .tif in the application images folder, and the
 * 100-page limit is reported through DocumentError. Saving picks the selected pages or all pages,
 * and each format is converted through a temporary folder under ImageStorage.Lock. Each page that
 * is saved gets a timestamp keyed by its output file name, and that record drives IsSaved and
 * UnsavedPages. Clipboard commands copy, cut and paste page lists through ClipboardManager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Storage;
using Galtarix.Vrs.Ocr;
using WelraNia.UI.Common.JobBaseManager;
using WelraNia.UI.Common.OEMBase;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.ScanManagerFS;
using WelraNia.UI.ScanManagerFS.Enumeration;
using WelraNia.UI.ScanManagerFS.EventArguments;
using WelraNia.VSC.Shared;

using WelraNia.Common;
using WelraNia.Common.Exceptions;
using WelraNia.UI.DocumentManagerFS;

namespace WelraNia.UI.DocumentManager
{
	/// <summary>
	/// DocumentManager class.
	/// </summary>
	public class DocumentManager : DocumentBase
	{
		/// <summary>
		/// Singleton instance.
		/// </summary>
        private static DocumentManager _documentManager = null;

        /// <summary>
        /// Static, so it is shared by every instance. Save(List&lt;PageBase&gt;, ...) clears it at
        /// the start of each save, and the overwrite prompts set it once they have asked, so the
        /// user sees at most one question per save.
        /// </summary>
        private static bool _askSaving = false;

		/// <summary>
		/// The page count limit that AppendPage enforces; the page that pushes the count past this
		/// value raises PageLimitExceededException.
		/// </summary>
		public static readonly int MaximumDemoPages = 100;

		/// <summary>
		/// While true, every Can* method returns false and ImportImages does nothing.
		/// </summary>
		private bool _lockDocument;
		private VscScanManager m_scanManager;
        /// <summary>
        /// Owner window for the overwrite confirmation boxes.
        /// </summary>
        private Form m_mainForm;
        private OEMResourceManager m_oOemResourceManager;

		public event EventHandler<DocumentErrorEventArgs> DocumentError;

		/// <summary>
		/// Raises DocumentError only when a handler is attached; otherwise the exception is
		/// dropped.
		/// </summary>
		private void OnDocumentError(Exception exception)
		{
			if (DocumentError != null)
			{
				DocumentError.Invoke(this, new DocumentErrorEventArgs(exception));
			}
		}

        /// <summary>
        /// Locks document commands on/off.
        /// </summary>
        public bool LockDocument
        {
            get { return _lockDocument; }
            set { _lockDocument = value; }
        }

        public OEMResourceManager OEMResourceManager
        {
            get { return m_oOemResourceManager; }
        }

		/// <summary>
		/// Creates instance of DocumentManager class.
		/// </summary>
		public static DocumentManager CreateInstance(VscScanManager scanManager, Form mainForm, OEMResourceManager oOemResourceManager)
		{
			_documentManager = new DocumentManager(scanManager, mainForm, oOemResourceManager);
			return _documentManager;
		}

		/// <summary>
		/// Gets singleton instance of the class.
		/// </summary>
		public static DocumentManager GetInstance()
		{
			return _documentManager;
		}

		/// <summary>
		/// The Can* checks read paging and selection state through GetInstance(), so they reflect
		/// the instance stored by CreateInstance, while the lock flag comes from this instance.
		/// </summary>
		public bool CanOpen()
		{
            return !_lockDocument;
		}

		public bool CanSave()
		{
            // Saving needs at least one page; an empty document reports false even when unlocked.
            return (!_lockDocument && GetInstance().PageCount > 0);
		}

		public bool CanDelete()
		{
            return (!_lockDocument && GetInstance().GetSelectedSheets().Count > 0);
		}

		public bool CanPrint()
		{
			return !_lockDocument && GetInstance().PageCount > 0;
		}

		public bool CanFirstPage()
		{
			// Page numbers are 1-based, so the first-page command is enabled only when the current
			// page is 2 or later. For example, page 1 of 5 gives false and page 3 of 5 gives true.
			return !_lockDocument && GetInstance().CurrentPage != null && GetInstance().CurrentPage.Number > 1;
		}

		public bool CanPreviousPage()
		{
			// Same test as CanFirstPage: there must be a current page and it must not be page 1.
			return !_lockDocument && GetInstance().CurrentPage != null && GetInstance().CurrentPage.Number > 1;
		}

		public bool CanNextPage()
		{
			// Enabled while the current page number is below the page count. For example, page 4
			// of 5 gives true and page 5 of 5 gives false.
			return !_lockDocument && GetInstance().CurrentPage != null && GetInstance().CurrentPage.Number < GetInstance().Pages.Count;
		}

		public bool CanLastPage()
		{
			// Same test as CanNextPage: the last page is reachable only when the current page is
			// not already the last one.
			return !_lockDocument && GetInstance().CurrentPage != null && GetInstance().CurrentPage.Number < GetInstance().Pages.Count;
		}

        public bool CanGotoPage()
        {
            // Only needs a current page; the range of the requested page number is not checked
            // here.
            return !_lockDocument && GetInstance().CurrentPage != null;
        }

		public bool CanMove()
		{
			return !_lockDocument && GetInstance().CurrentPage != null;
		}

		public bool CanLassoSelection()
		{
			// Lasso selection needs at least one selected sheet, the same condition CanDelete
			// uses.
			return !_lockDocument && GetInstance().GetSelectedSheets().Count > 0;
		}

		public DocumentManager(VscScanManager scanManager, Form mainForm, OEMResourceManager oOemResourceManager)
		{
			m_mainForm = mainForm;
			m_oOemResourceManager = oOemResourceManager;

            // The saved-page table must exist before any save or IsSaved call, because those
            // methods index it without a null check.
            SavedPagesInformation = new Dictionary<object, DateTime>();

			// Subscribes to the scan manager, so sheets can start arriving as soon as the
			// constructor returns.
			Initialize(scanManager);
		}

		/// <summary>
		/// Handler for sheets delivered by the scan manager. A page-limit failure is turned into a
		/// DocumentError only while a scan is running, meaning the status is neither idle nor not
		/// initialized, and the count has reached the limit; in every other case the exception is
		/// swallowed here. Other exception types are not caught.
		/// </summary>
		private void m_scanManager_NewSheetAvailable(object sender, NewSheetAvailableEventArgs e)
		{
			try
			{
                // If the front page exceeds the limit, AppendSheet throws before the back page is
                // appended.
                AppendSheet(e.Sheet);
			}
			catch (PageLimitExceededException pageLimitExceededException)
			{
				if (PageCount >= MaximumDemoPages && m_scanManager.Status != ScanStatusEnum.ssIdle && m_scanManager.Status != ScanStatusEnum.ssNotInited)
				{
					OnDocumentError(pageLimitExceededException);
				}
			}
		}

        /// <summary>
        /// Per output type, the last sequence number used for each file-name prefix; GetIndex reads
        /// and advances it. It lives as long as the instance, so numbering continues across saves.
        /// </summary>
        private Dictionary<OutputType, Dictionary<string, int>> m_index = new Dictionary<OutputType, Dictionary<string, int>>();

		private void Initialize(VscScanManager scanManager)
		{			
			// Kept so that Exit can detach the same handler and later calls can import through it.
			m_scanManager = scanManager;

			m_scanManager.NewSheetAvailable += m_scanManager_NewSheetAvailable;
		}

		/// <summary>
		/// Detaches the sheet handler; after this, sheets from the scan manager no longer reach the
		/// document.
		/// </summary>
		public void Exit()
		{
			m_scanManager.NewSheetAvailable -= m_scanManager_NewSheetAvailable;
		}

		/// <summary>
		/// Moves the page's image to a fresh random name with a .tif extension inside the
		/// application images folder. GetRandomFileName gives something like "abc12def.xyz", the
		/// extension is dropped, and ".tif" is added.
		/// </summary>
		private void RenamePath(PageBase backPage)
		{
			var random = System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetRandomFileName());
			var fileName = random + ".tif";
            var filePath = BuildOutputFileName(VscApplicationSettings.GetInstance().ApplicationImagesPath, fileName);
			backPage.Page.OutputImage.Rename(filePath);
		}

		/// <summary>
		/// Builds "&lt;9-digit number&gt;.&lt;extension&gt;", for example 42 and "tif" give
		/// "000000042.tif".
		/// </summary>
		private static string FileName(int pageSeqNumber, string extension)
		{
			return string.Format("{0}.{1}", FileNameWithoutExtension(pageSeqNumber), extension);
		}

		private static string FileNameWithoutExtension(int pageSeqNumber)
		{
			// The doubled braces escape to literal braces, so this builds the format string
			// "{0:D9}", which zero-pads to nine digits.
			string sourceFileFormat = string.Format("{{0:D{0}}}", 9);
			var file = string.Format(sourceFileFormat, pageSeqNumber);
			return file;
		}

		private static string BuildOutputFileName(string outputPath, string fileName)
		{
			return Path.Combine(outputPath, fileName);
		}

		/// <summary>
		/// Win32 call that writes the short (8.3) form of an existing path into the buffer; it
		/// returns 0 on failure and sets the last error, which SetLastError keeps available.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern uint GetShortPathName(
			[MarshalAs(UnmanagedType.LPTStr)]string lpszLongPath,
			[MarshalAs(UnmanagedType.LPTStr)]StringBuilder lpszShortPath,
			uint cchBuffer);

		/// <summary>
		/// Returns the short form of a path using a 256-character buffer. A zero result for a
		/// non-empty name becomes an Exception that wraps the Win32 error text. For an empty name,
		/// a zero result is not treated as an error and the empty buffer is returned.
		/// </summary>
		public static string ToShortPathName(string longName)
		{
			StringBuilder s = new StringBuilder(256);
			uint iSize = (uint)s.Capacity;
			uint iRetVal = GetShortPathName(longName, s, iSize);
			if (iRetVal == 0 && 0 < longName.Length)
			{
				Win32Exception win32Exception = new Win32Exception(Marshal.GetLastWin32Error());
				throw new Exception(win32Exception.Message, win32Exception);
			}

			return s.ToString();
		}

        /// <summary>
        /// Numbers the page as the next 1-based position and renames its image before handing it to
        /// the base class. The limit check runs after the base append, so the page that crosses the
        /// limit, number 101, is already in the document when PageLimitExceededException is raised.
        /// </summary>
        public override void AppendPage(PageBase page)
        {
            // The number must be set before base.AppendPage so the page carries its final position
            // when it is added.
            page.Number = PageCount + 1;

            RenamePath(page);

            base.AppendPage(page);

            if (PageCount > MaximumDemoPages)
            {
                throw new PageLimitExceededException(m_oOemResourceManager.ApplicationName, MaximumDemoPages);
            }
        }

        /// <summary>The current page's image changed (in the interactive viewer): its views and panels read it again.</summary>
        public void RefreshCurrentPage()
        {
            if (CurrentPage != null)
            {
                OnCurrentPageChanged(new WelraNia.UI.Common.JobBaseManager.Events.CurrentPageChangedEventArgs(CurrentPage.Number, CurrentPage.Number));
            }
        }

        /// <summary>
        /// Copies the selected pages and stores them with the copied flag set to true, so a paste
        /// leaves the clipboard content in place for further pastes.
        /// </summary>
        public void CopyPages()
        {
            List<PageBase> clipboardPages = CopyPages(GetSelectedPages());
            ClipboardManager.GetInstance().IsCopied();
            ClipboardManager.GetInstance().Set(clipboardPages, true);
        }

        /// <summary>
        /// Pastes clipboard pages after the last page. Content that is not a List&lt;PageBase&gt;
        /// is ignored.
        /// </summary>
        public void PastePages()
        {
            object p = ClipboardManager.GetInstance().Get();
            if (p != null)
            {
                // Pastes working copies so the clipboard keeps its own pages for the next paste.
                p = CloneClipboardContent(p);
                if (p is List<PageBase>)
                {
                    List<PageBase> pages = p as List<PageBase>;
                    // The insert position is PageCount, which places the pasted pages at the end
                    // of the document.
                    Paste(pages, PageCount, ClipboardManager.GetInstance().IsCopied());
                    // Content stored by a cut has the copied flag set to false, so the clipboard
                    // is cleared after one paste and cut pages can be pasted only once.
                    if (!ClipboardManager.GetInstance().IsCopied())
                    {
                        ClipboardManager.GetInstance().Set(null, false);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new list of cloned pages with their marks cleared and a negative sheet number,
        /// or null for any other content.
        /// </summary>
        private static object CloneClipboardContent(object clip)
        {
            if (clip == null)
            {
                return null;
            }
            if (clip is List<PageBase>)
            {
                List<PageBase> list = new List<PageBase>();
                foreach (PageBase pageBase in (clip as List<PageBase>))
                {
                    PageBase pageBase2 = pageBase.Clone();
                    pageBase2.Marked = false;
                    // Forces the sheet number to be negative whatever its sign: 3 becomes -3 and
                    // -3 stays -3.
                    pageBase2.SheetNumber = -System.Math.Abs(pageBase2.SheetNumber);
                    list.Add(pageBase2);
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Deletes the images of every page held in a SortedList keyed by int; any other content,
        /// including a plain page list, is left alone.
        /// </summary>
        private static void CleanupClipboardContent(object clip)
        {
            if (clip == null || !(clip is SortedList<int, List<PageBase>>))
            {
                return;
            }
            if (clip is SortedList<int, List<PageBase>>)
            {
                foreach (KeyValuePair<int, List<PageBase>> keyValuePair in (clip as SortedList<int, List<PageBase>>))
                {
                    foreach (PageBase pageBase in keyValuePair.Value)
                    {
                        pageBase.DeleteImages();
                    }
                }
            }
        }
                
        /// <summary>
        /// Removes the selected pages through the base class and stores them with the copied flag
        /// set to false, which PastePages uses to clear the clipboard after pasting.
        /// </summary>
        public void CutPages()
        {
            List<PageBase> clipboardPages = CutPages(GetSelectedPages());
            ClipboardManager.GetInstance().Set(clipboardPages, false);
        }

        /// <summary>
        /// Each side that is present becomes its own page, front first, so a two-sided sheet adds
        /// two consecutive page numbers.
        /// </summary>
        public void AppendSheet(Sheet sheet)
        {
            if (sheet.Front != null)
            {
                PageBase page = new PageBase(this, sheet.Front);
                AppendPage(page);
            }
            
            if (sheet.Back != null)
            {
                PageBase page = new PageBase(this, sheet.Back);
                AppendPage(page);
            }
        }

		/// <summary>
		/// Hands the file list to the scan manager; does nothing while the document is locked.
		/// </summary>
		public void ImportImages(string[] fileNames)
		{
            if (CanOpen())
            {
                m_scanManager.Import(fileNames);
            }
		}

        /// <summary>
        /// Saves the selected pages when there are any, and otherwise every page in the document.
        /// </summary>
        public bool Save(string outputFileNamePath, OutputType outputType, CompressionFormat compression, bool isMultipage)
        {
            var pages = GetSelectedPages();
            if (pages == null || pages.Count == 0)
            {
                return SaveAll(outputFileNamePath, outputType, compression, isMultipage);
            }
            else
            {
                return Save(pages, outputFileNamePath, outputType, compression, isMultipage);
            }
        }

        /// <summary>
        /// Saves every page, selected or not, through the same path as a selection save.
        /// </summary>
        public bool SaveAll(string outputFileNamePath, OutputType outputType, CompressionFormat compression, bool isMultipage)
        {
            var pages = Pages;
            return Save(pages, outputFileNamePath, outputType, compression, isMultipage);
        }

        /// <summary>
        /// Saves all pages in the background: image files through the document archivers, text
        /// and searchable PDF through the OCR engine. The call waits for the save, which the token
        /// cancels; it returns false when the save was cancelled or the OCR engine reported errors.
        /// </summary>
        public bool SaveAll(string outputFileNamePath, OutputType outputType, CompressionFormat compression, bool isMultipage,
            IOcrEngine engine, System.Threading.CancellationToken cancellationToken)
        {
            // The output path is split into a bare name and a folder; the workers add their own
            // extension. For example, "C:\out\scan.pdf" gives "scan" and "C:\out".
            List<PageBase> pages = Pages;
            string fileName = Path.GetFileNameWithoutExtension(outputFileNamePath);
            string destination = Path.GetDirectoryName(outputFileNamePath);
            Func<BackgroundWorker, int> work;
            // Marks the OCR branch, whose worker result is read as an error count.
            bool ocr = false;
            switch (outputType)
            {
                case OutputType.BMP:
                case OutputType.GIF:
                case OutputType.JPG:
                case OutputType.PNG:
                case OutputType.SingleTIF:
                case OutputType.MultiTIF:
                case OutputType.Tiff_Group4:
                case OutputType.Xps:
                case OutputType.PDF:
                    // Image and plain PDF formats are written by the compression worker, which
                    // receives the name and folder separately.
                    work = new SaveDocumentWithCompressionWorker(new SaveWithCompressionData
                    {
                        Pages = pages,
                        OutputFileName = fileName,
                        Destination = destination,
                        OutputType = outputType,
                        CompressionFormat = compression,
                    }).DoWork;
                    break;
                case OutputType.Text:
                case OutputType.XPdf:
                case OutputType.XPdfa:
                case OutputType.Pdfa:
                    ocr = true;
                    // OCR formats produce one output file. Its extension comes from the output
                    // type, and the OCR type is Text for Text, Pdf for XPdf, and PdfA for both
                    // XPdfa and Pdfa.
                    work = new OcrEngineWorker(engine, new OcrData
                    {
                        InputFilePaths = GetFiles(pages),
                        OcrOutputs = new[]
                        {
                            new OcrOutput
                            {
                                OutputFilePath = BuildOutputFileName(destination, fileName + "." + UtilityHelper.GetFileTypeExtension(outputType)),
                                OcrType = outputType == OutputType.Text ? OcrType.Text : outputType == OutputType.XPdf ? OcrType.Pdf : OcrType.PdfA,
                            },
                        },
                    }).DoWork;
                    break;
                default:
                    // Any other output type is handed to a worker that handles formats not listed
                    // above.
                    work = new UnknowOutputFormatWorker().DoWork;
                    break;
            }

            // Progress and cancellation support must both be enabled for the worker delegates and
            // for CancelAsync.
            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            Exception error = null;
            int result = 0;
            bool completed = false;
            // The delegate's integer return becomes the worker result, which the completion
            // handler reads back.
            worker.DoWork += (sender, e) => e.Result = work(worker);
            worker.RunWorkerCompleted += (sender, e) =>
            {
                error = e.Error;
                // On error the result is taken as 0, because the worker result is not read when
                // the work failed.
                result = e.Error == null ? (int)e.Result : 0;
                completed = true;
            };
            // The registration ties the token to CancelAsync only while the save runs; disposing
            // it detaches the callback once the loop ends.
            using (cancellationToken.Register(worker.CancelAsync))
            {
                worker.RunWorkerAsync();
                // The call blocks until the worker finishes. RunWorkerCompleted is posted back to
                // this thread, so the loop must pump messages with DoEvents, or completed would
                // never be set; the 10 ms sleep keeps the wait from spinning.
                while (!completed)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            }
            if (error != null)
            {
                // An exception raised inside the worker is rethrown on the calling thread.
                throw error;
            }
            // A requested cancellation or a non-zero OCR result means nothing is marked saved. For
            // example, an OCR result of 2 returns false, while an image save returning 2 still
            // counts as success.
            if (cancellationToken.IsCancellationRequested || (ocr && result > 0))
            {
                return false;
            }
            // Only a successful save stamps every page with the current time.
            foreach (var page in pages)
            {
                AddSavedInfo(page);
            }
            return true;
        }

        /// <summary>
        /// Turns page numbers into pages and saves them. A null or empty list returns true without
        /// saving, and numbers with no matching page are skipped.
        /// </summary>
        public bool Save(List<int> pageNumbers, string outputFileNamePath, OutputType outputType, CompressionFormat compression, bool isMultipage)
        {
            if (pageNumbers == null || pageNumbers.Count == 0)
            {
                return true;
            }
            else
            {
                var pages = new List<PageBase>();
                foreach (var pageNumber in pageNumbers)
                {
                    var page = GetPage(pageNumber);
                    if (page != null)
                    {
                        pages.Add(page);
                    }
                }
                return Save(pages, outputFileNamePath, outputType, compression, isMultipage);
            }
        }

        /// <summary>
        /// Writes the given pages in the chosen format and records a save time for each one. It
        /// returns true without writing when CanSave fails, meaning the document is locked or
        /// empty. On any exception it restores the save times recorded before the attempt and
        /// rethrows.
        /// </summary>
        public bool Save(List<PageBase> pages, string outputFileNamePath, OutputType outputType, CompressionFormat compression, bool isMultipage)
        {
            // Re-arms the one-time overwrite prompt for this save.
            _askSaving = false;

            if (!CanSave())
            {
                return true;
            }

            // Holds the previous save times of pages already in the table, so a failed save can
            // put them back.
            Dictionary<object, DateTime> backup = new Dictionary<object, DateTime>();
            foreach (var page in pages)
            {
                var id = GetId(page);
                var saved = GetLastSaved(page);
                if (id != null && SavedPagesInformation.ContainsKey(id))
                {
                    if (saved != default(DateTime))
                    {
                        backup.Add(id, saved);
                    }
                }
            }
            try
            {
                string saveFileName = Path.GetFileNameWithoutExtension(outputFileNamePath);
                string saveDirectory = Path.GetDirectoryName(outputFileNamePath);
                switch (outputType)
                {
                    // Single-image formats always write one file per page through the prefix
                    // naming scheme.
                    case OutputType.BMP:
                    case OutputType.JPG:
                    case OutputType.PNG:
                    case OutputType.SingleTIF:
                    case OutputType.GIF:
                    {
                        if (SaveAsWithPrefix(saveFileName, pages, saveDirectory, outputType, compression) == false)
                        {
                            return false;
                        }
                        break;
                    }
                    case OutputType.MultiTIF:
                    {
                        // Writes separate files when there is only one page or the caller asked
                        // for separate pages; otherwise all pages are combined into one file at
                        // the exact output path.
                        if (pages.Count == 1 || !isMultipage)
                        {
                            if (SaveAsWithPrefix(saveFileName, pages, saveDirectory, outputType, compression) == false)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            try
                            {
                                // The existing file must go first, because SaveAsTIF merges an
                                // existing output file in front of the new pages.
                                if (System.IO.File.Exists(outputFileNamePath))
                                {
                                    System.IO.File.Delete(outputFileNamePath);
                                }
                            }
                            catch (Exception ex)
                            {
                                throw new FileSavingFailedException(outputFileNamePath, ex.Message);
                            }
                            SaveAsMultiTIF(GetFiles(pages), outputFileNamePath, compression);
                        }
                        break;
                    }
                    // Same split as MultiTIF: one file per page, or one combined PDF at the output
                    // path.
                    case OutputType.PDF:
                    {
                        if (pages.Count == 1 || !isMultipage)
                        {
                            if (SaveAsWithPrefix(saveFileName, pages, saveDirectory, outputType, compression) == false)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            try
                            {
                                // Removed for the same reason as the TIFF case, since SaveAsPDF
                                // also prepends an existing output file to the new pages.
                                if (System.IO.File.Exists(outputFileNamePath))
                                {
                                    System.IO.File.Delete(outputFileNamePath);
                                }
                            }
                            catch (Exception ex)
                            {
                                throw new FileSavingFailedException(outputFileNamePath, ex.Message);
                            }
                            SaveAsPDF(GetFiles(pages), outputFileNamePath, compression);
                        }
                        break;
                    }
                }

                // Reached only when no exception occurred, so the stamps are added only after
                // every file was written.
                foreach (var page in pages)
                {
                    AddSavedInfo(page);
                }
            }
            catch
            {
                foreach (var page in pages)
                {
                    var id = GetId(page);
                    if (id != null && backup.ContainsKey(id))
                    {
                        DateTime date = backup[id];
                        if (date == default(DateTime))
                        {
                            RemoveSavedInfo(page);
                        }
                        else
                        {
                            AddSavedInfo(page, date);
                        }
                    }
                }
                throw;
            }
            return true;
        }

        /// <summary>
        /// Asks whether an existing file may be replaced, at most once per save. It returns true
        /// only when the user answers No. It returns false when the file is absent, when it was
        /// deleted after a Yes, or when the question was already asked in this save. A failed
        /// delete becomes FileSavingFailedException.
        /// </summary>
        private bool ProcessExistedFile(string outputFileNamePath)
        {
            if (System.IO.File.Exists(outputFileNamePath))
            {
                string message = string.Format(VrsStrings.GetInstance().ProcessExistedFile, outputFileNamePath);
                if (!_askSaving)
                {
                    _askSaving = true;
                    // _askSaving was set before the box is shown, so later files in the same save
                    // are never prompted, whatever the answer here.
                    if (MsgBox.ShowMessage(m_mainForm, message, MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        try
                        {
                            System.IO.File.Delete(outputFileNamePath);
                        }
                        catch (Exception ex)
                        {
                            throw new FileSavingFailedException(outputFileNamePath, ex.Message);
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same flow as ProcessExistedFile, but the message does not include the path, for saves
        /// that produce several files.
        /// </summary>
        private bool ProcessMultiExistedFiles(string outputFileNamePath)
        {
            if (System.IO.File.Exists(outputFileNamePath))
            {
                string message = VrsStrings.GetInstance().ProcessMultiExistedFiles;
                if (!_askSaving)
                {
                    _askSaving = true;
                    if (MsgBox.ShowMessage(m_mainForm, message, MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        try
                        {
                            System.IO.File.Delete(outputFileNamePath);
                        }
                        catch (Exception ex)
                        {
                            throw new FileSavingFailedException(outputFileNamePath, ex.Message);
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Maps pages to their stored image paths in page-list order, which becomes the page order
        /// of combined outputs.
        /// </summary>
        private string[] GetFiles(List<PageBase> pageBases)
        {
            var files = new List<string>();
            foreach (var pageBase in pageBases)
            {
                files.Add(pageBase.OutputFileName);
            }
            return files.ToArray();
        }

        /// <summary>
        /// Writes each page to its own file in the destination folder. One page is named
        /// "&lt;prefix&gt;.&lt;ext&gt;"; several pages are named "&lt;prefix&gt;&lt;4-digit
        /// index&gt;.&lt;ext&gt;". For example, three JPG pages with prefix "scan" on a first save
        /// give scan0001.jpg, scan0002.jpg and scan0003.jpg. An existing file with the target name
        /// is deleted before writing, and any failure becomes FileSavingFailedException naming that
        /// file. Success always returns true.
        /// </summary>
        private bool SaveAsWithPrefix(string prefix, List<PageBase> pageBases, string destination, OutputType outputType, CompressionFormat compressionFormat)
        {
            if (pageBases.Count == 1)
            {
                var outputFileName = BuildOutputFileName(destination, prefix + "." + UtilityHelper.GetFileTypeExtension(outputType));
                try
                {
                    // Deleting first also matters for the TIFF and PDF paths, which would
                    // otherwise merge into the existing file.
                    if (File.Exists(outputFileName))
                    {
                        File.Delete(outputFileName);
                    }
                    SaveAsWithOutputType(pageBases[0], outputFileName, outputType, compressionFormat);
                }
                catch (Exception ex)
                {
                    throw new FileSavingFailedException(outputFileName, ex.Message);
                }
            }
            else
            {
                foreach (var pageBase in pageBases)
                {
                    // Numbers are drawn per page, so a later save with the same prefix and type
                    // continues the series, for example scan0004.
                    var num = GetIndex(outputType, prefix);
                    var outputFileName = BuildOutputFileName(destination, prefix + num.ToString("D4") + "." + UtilityHelper.GetFileTypeExtension(outputType));
                    try
                    {
                        if (File.Exists(outputFileName))
                        {
                            File.Delete(outputFileName);
                        }
                        SaveAsWithOutputType(pageBase, outputFileName, outputType, compressionFormat);
                    }
                    catch (Exception ex)
                    {
                        throw new FileSavingFailedException(outputFileName, ex.Message);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the next 1-based sequence number for a prefix within an output type. A prefix or
        /// type seen for the first time starts at 1, and each later call adds 1. After 9999 the
        /// count wraps back to 1, which keeps it within the four digits SaveAsWithPrefix formats.
        /// </summary>
        private int GetIndex(OutputType outputType, string filename)
        {
            Dictionary<string, int> map;
            int index;
            if (m_index.ContainsKey(outputType))
            {
                map = m_index[outputType];
                index = 1;
                if (map.ContainsKey(filename))
                {
                    // For example, a stored 5 becomes 6 and a stored 9999 becomes 1; the new value
                    // is written back before it is returned.
                    index = map[filename];
                    if (index == 9999)
                    {
                        index = 1;
                    }
                    else
                    {
                        index += 1;
                    }

                    m_index[outputType][filename] = index;
                    return index;
                }
                else
                {
                    m_index[outputType].Add(filename, index);
                    return index;
                }
            }
            else
            {
                var d = new Dictionary<string, int>();
                d.Add(filename, 1);
                m_index.Add(outputType, d);
                return 1;
            }
        }
        
        /// <summary>
        /// Dispatches one page's image to the converter for its format. Multi-page formats receive
        /// a one-element array, and types not listed here write nothing.
        /// </summary>
        private void SaveAsWithOutputType(PageBase pageBase, string outputFileName, OutputType outputType, CompressionFormat compressionFormat)
        {
            switch (outputType)
            {
                case OutputType.BMP:
                {
                    SaveAsBMP(pageBase.OutputFileName, outputFileName, compressionFormat);
                    break;
                }
                case OutputType.JPG:
                {
                    SaveAsJPG(pageBase.OutputFileName, outputFileName, compressionFormat);
                    break;
                }
                case OutputType.MultiTIF:
                {
                    SaveAsMultiTIF(new string[] { pageBase.OutputFileName }, outputFileName, compressionFormat);
                    break;
                }
                case OutputType.PDF:
                {
                    SaveAsPDF(new string[] { pageBase.OutputFileName }, outputFileName, compressionFormat);
                    break;
                }
                case OutputType.PNG:
                {
                    SaveAsPNG(pageBase.OutputFileName, outputFileName, compressionFormat);
                    break;
                }
                case OutputType.SingleTIF:
                {
                    SaveAsSingleTIF(pageBase.OutputFileName, outputFileName, compressionFormat);
                    break;
                }
                case OutputType.GIF:
                {
                    SaveAsGIF(pageBase.OutputFileName, outputFileName, compressionFormat);
                    break;
                }
            }
        }

        /// <summary>
        /// Converts one image to BMP by copying it into a private temporary folder, converting it
        /// into an "Output" subfolder under ImageStorage.Lock, and moving the result to the
        /// destination. The temporary folder is removed afterwards even on failure, and any
        /// exception becomes FileSavingFailedException.
        /// </summary>
        private void SaveAsBMP(string inputFileName, string outputFileName, CompressionFormat compressionFormat)
        {
            try
            {
                var result = 0;
                string outputName;
                // A random folder name under the temp path gives each conversion its own working
                // folder.
                var tempDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

                if (!System.IO.Directory.Exists(tempDir))
                {
                    System.IO.Directory.CreateDirectory(tempDir);
                }

                lock (ImageStorage.Lock)
                {
                    try
                    {
                        // The converter works on a copy, so the page's stored image is not
                        // touched.
                        var outputFile = Path.Combine(tempDir, Path.GetFileName(inputFileName));
                        System.IO.File.Copy(inputFileName, outputFile);
                        // The input and the output folder are passed to the converter in short
                        // (8.3) form.
                        var inputFileNames = new[] { ToShortPathName(outputFile) };
                        var outputPath = Path.Combine(tempDir, "Output");
                        if (!System.IO.Directory.Exists(outputPath))
                        {
                            System.IO.Directory.CreateDirectory(outputPath);
                        }
                        outputPath = ToShortPathName(outputPath);
                        // The return value is assigned after the out argument is written, so
                        // result ends up holding the returned status.
                        result = ImageStorage.ConvertToOutputWithCompr(inputFileNames, outputPath, OutputType.BMP, 0, Rotation.None, out result, out outputName, compressionFormat);
                        // Success needs both a zero status and an output name; any other outcome
                        // is turned into FileCreationFailedException carrying the status text.
                        if (result == 0 && !string.IsNullOrEmpty(outputName))
                        {
                            outputName = Path.Combine(outputPath, outputName);
                            UtilityHelper.MoveFile(outputName, outputFileName);
                        }
                        else
                        {
                             throw new FileCreationFailedException(outputFileName, result, ToolkitManager.StatusToErrorText(result));
                        }
                    }
                    finally
                    {
                        try
                        {
                            if (System.IO.Directory.Exists(tempDir))
                            {
                                // Deletes the copy and any converter output that was not moved; a
                                // failure here is ignored so it cannot hide the outcome of the
                                // conversion.
                                System.IO.Directory.Delete(tempDir, true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new FileSavingFailedException(outputFileName, ex.Message);
            }
        }

        /// <summary>
        /// Same copy, convert, move and clean-up sequence as SaveAsBMP, producing GIF.
        /// </summary>
        private void SaveAsGIF(string inputFileName, string outputFileName, CompressionFormat compressionFormat)
        {
            try
            {
                var result = 0;
                string outputName;
                var tempDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

                if (!System.IO.Directory.Exists(tempDir))
                {
                    System.IO.Directory.CreateDirectory(tempDir);
                }

                lock (ImageStorage.Lock)
                {
                    try
                    {
                        var outputFile = Path.Combine(tempDir, Path.GetFileName(inputFileName));
                        System.IO.File.Copy(inputFileName, outputFile);
                        var inputFileNames = new[] { ToShortPathName(outputFile) };
                        var outputPath = Path.Combine(tempDir, "Output");
                        if (!System.IO.Directory.Exists(outputPath))
                        {
                            System.IO.Directory.CreateDirectory(outputPath);
                        }
                        outputPath = ToShortPathName(outputPath);
                        result = ImageStorage.ConvertToOutputWithCompr(inputFileNames, outputPath, OutputType.GIF, 0, Rotation.None, out result, out outputName, compressionFormat);
                        if (result == 0 && !string.IsNullOrEmpty(outputName))
                        {
                            outputName = Path.Combine(outputPath, outputName);
                            UtilityHelper.MoveFile(outputName, outputFileName);
                        }
                        else
                        {
                            throw new FileCreationFailedException(outputFileName, result, ToolkitManager.StatusToErrorText(result));
                        }
                    }
                    finally
                    {
                        try
                        {
                            if (System.IO.Directory.Exists(tempDir))
                            {
                                System.IO.Directory.Delete(tempDir, true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new FileSavingFailedException(outputFileName, ex.Message);
            }
        }

        /// <summary>
        /// Same sequence as SaveAsBMP, but the conversion goes through ConvertToOutput, which takes
        /// no compression argument, so the compression parameter plays no part in JPG output.
        /// </summary>
        private void SaveAsJPG(string inputFileName, string outputFileName, CompressionFormat compression)
        {
            try
            {
                var result = 0;
                string outputName;
                var tempDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

                if (!System.IO.Directory.Exists(tempDir))
                {
                    System.IO.Directory.CreateDirectory(tempDir);
                }

                lock (ImageStorage.Lock)
                {
                    try
                    {
                        var outputFile = Path.Combine(tempDir, Path.GetFileName(inputFileName));
                        File.Copy(inputFileName, outputFile);
                        OutputType outputType = OutputType.JPG;
                        var inputFileNames = new[] { ToShortPathName(outputFile) };
                        var outputPath = Path.Combine(tempDir, "Output");
                        if (!Directory.Exists(outputPath))
                        {
                            Directory.CreateDirectory(outputPath);
                        }
                        outputPath = ToShortPathName(outputPath);
                        result = ImageStorage.ConvertToOutput(inputFileNames, outputPath, outputType, 0, Rotation.None, out result, out outputName);
                        if (result == 0 && !string.IsNullOrEmpty(outputName))
                        {                    
                            outputName = Path.Combine(outputPath, outputName);
                            UtilityHelper.MoveFile(outputName, outputFileName);
                        }
                        else
                        {
                            throw new FileCreationFailedException(outputFileName, result, ToolkitManager.StatusToErrorText(result));
                        }
                    }
                    finally
                    {
                        try
                        {
                            if (Directory.Exists(tempDir))
                            {
                                Directory.Delete(tempDir, true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new FileSavingFailedException(outputFileName, ex.Message);
            }
        }

        /// <summary>
        /// Same copy, convert, move and clean-up sequence as SaveAsBMP, producing PNG.
        /// </summary>
        private void SaveAsPNG(string inputFileName, string outputFileName, CompressionFormat compressionFormat)
        {
            try
            {
                var result = 0;
                string outputName;
                var tempDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

                if (!System.IO.Directory.Exists(tempDir))
                {
                    System.IO.Directory.CreateDirectory(tempDir);
                }

                lock (ImageStorage.Lock)
                {
                    try
                    {
                        var outputFile = Path.Combine(tempDir, Path.GetFileName(inputFileName));
                        System.IO.File.Copy(inputFileName, outputFile);
                        var inputFileNames = new[] { ToShortPathName(outputFile) };
                        var outputPath = Path.Combine(tempDir, "Output");
                        if (!System.IO.Directory.Exists(outputPath))
                        {
                            System.IO.Directory.CreateDirectory(outputPath);
                        }
                        outputPath = ToShortPathName(outputPath);
                        result = ImageStorage.ConvertToOutputWithCompr(inputFileNames, outputPath, OutputType.PNG, 0, Rotation.None, out result, out outputName, compressionFormat);
                        if (result == 0 && !string.IsNullOrEmpty(outputName))
                        {
                            outputName = Path.Combine(outputPath, outputName);
                            UtilityHelper.MoveFile(outputName, outputFileName);
                        }
                        else
                        {
                            throw new FileCreationFailedException(outputFileName, result, ToolkitManager.StatusToErrorText(result));
                        }
                    }
                    finally
                    {
                        try
                        {
                            if (System.IO.Directory.Exists(tempDir))
                            {
                                System.IO.Directory.Delete(tempDir, true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new FileSavingFailedException(outputFileName, ex.Message);
            }
        }

        /// <summary>
        /// Combines several images into one TIFF through SaveAsTIF.
        /// </summary>
        private void SaveAsMultiTIF(string[] inputFileNames, string outputFileName, CompressionFormat compression)
        {
            SaveAsTIF(outputFileName, inputFileNames, OutputType.MultiTIF, compression);
        }

        /// <summary>
        /// Wraps the single input in an array, so SaveAsTIF also handles one-page TIFF output.
        /// </summary>
        private void SaveAsSingleTIF(string inputFileName, string outputFileName, CompressionFormat compressionFormat)
        {
            SaveAsTIF(outputFileName, new string[] { inputFileName }, OutputType.SingleTIF, compressionFormat);
        }

        /// <summary>
        /// Builds a TIFF from the inputs. The inputs are copied into a temporary folder, and the
        /// entries of inputFileNames are overwritten with the short paths of those copies. If the
        /// output file already exists, a copy of it is placed first, so the result starts with the
        /// existing content followed by the new pages. The result is moved over the output path,
        /// the temporary folder is removed, and failures become FileSavingFailedException.
        /// </summary>
        private static void SaveAsTIF(string outputFileName, string[] inputFileNames, OutputType outputType, CompressionFormat compressionFormat)
        {
            try
            {
                int result = 0;
                string outputName;
                var tempDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

                if (!System.IO.Directory.Exists(tempDir))
                {
                    System.IO.Directory.CreateDirectory(tempDir);
                }

                lock (ImageStorage.Lock)
                {
                    try
                    {
                        for (var i = 0; i < inputFileNames.Length; ++i)
                        {
                            var outputFile = Path.Combine(tempDir, Path.GetFileName(inputFileNames[i]));
                            System.IO.File.Copy(inputFileNames[i], outputFile);
                            inputFileNames[i] = ToShortPathName(outputFile);
                        }
                        // For example, an existing output and three inputs give a four-entry list:
                        // [existing copy, input1, input2, input3].
                        if (File.Exists(outputFileName))
                        {
                            var tifExtension = Path.GetExtension(outputFileName);
                            string tempTifFile = Path.Combine(tempDir, Path.GetRandomFileName() + tifExtension);
                            // Draws new random names until one is free in the temporary folder,
                            // keeping the output's extension.
                            while (File.Exists(tempTifFile))
                            {
                                tempTifFile = Path.Combine(tempDir, Path.GetRandomFileName() + tifExtension);
                            }
                            
                            File.Copy(outputFileName, tempTifFile);
                            var names = new string[inputFileNames.Length + 1];
                            names[0] = ToShortPathName(tempTifFile);
                            for (int i = 0; i < inputFileNames.Length; ++i)
                            {
                                names[i + 1] = inputFileNames[i];
                            }
                            inputFileNames = names;
                        }
                        var outputPath = Path.Combine(tempDir, "Output");
                        if (!System.IO.Directory.Exists(outputPath))
                        {
                            System.IO.Directory.CreateDirectory(outputPath);
                        }
                        outputPath = ToShortPathName(outputPath);
                        result = ImageStorage.ConvertToOutputWithCompr(inputFileNames, outputPath, outputType, 0, Rotation.None, out result, out outputName, compressionFormat);
                        if (result == 0 && !string.IsNullOrEmpty(outputName))
                        {
                            outputName = Path.Combine(outputPath, outputName);
                            UtilityHelper.MoveFile(outputName, outputFileName);
                        }
                        else
                        {
                            throw new FileCreationFailedException(outputFileName, result, ToolkitManager.StatusToErrorText(result));
                        }
                    }
                    finally
                    {
                        try
                        {
                            if (System.IO.Directory.Exists(tempDir))
                            {
                                System.IO.Directory.Delete(tempDir, true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new FileSavingFailedException(outputFileName, ex.Message);
            }
        }

        /// <summary>
        /// Same merge-and-convert sequence as SaveAsTIF, producing PDF: an existing output file is
        /// prepended to the inputs before conversion.
        /// </summary>
        private static void SaveAsPDF(string[] inputFileNames, string outputFileName, CompressionFormat compressionFormat)
        {
            try
            {
                int result = 0;
                string outputName;
                var tempDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

                if (!System.IO.Directory.Exists(tempDir))
                {
                    System.IO.Directory.CreateDirectory(tempDir);
                }

                lock (ImageStorage.Lock)
                {
                    try
                    {
                        for (var i = 0; i < inputFileNames.Length; ++i)
                        {
                            var outputFile = Path.Combine(tempDir, Path.GetFileName(inputFileNames[i]));
                            System.IO.File.Copy(inputFileNames[i], outputFile);
                            inputFileNames[i] = ToShortPathName(outputFile);
                        }
                        if (File.Exists(outputFileName))
                        {
                            var tifExtension = Path.GetExtension(outputFileName);
                            string tempTifFile = Path.Combine(tempDir, Path.GetRandomFileName() + tifExtension);
                            while (File.Exists(tempTifFile))
                            {
                                tempTifFile = Path.Combine(tempDir, Path.GetRandomFileName() + tifExtension);
                            }

                            File.Copy(outputFileName, tempTifFile);
                            var names = new string[inputFileNames.Length + 1];
                            names[0] = ToShortPathName(tempTifFile);
                            for (int i = 0; i < inputFileNames.Length; ++i)
                            {
                                names[i + 1] = inputFileNames[i];
                            }
                            inputFileNames = names;
                        }
                        var outputPath = Path.Combine(tempDir, "Output");
                        if (!System.IO.Directory.Exists(outputPath))
                        {
                            System.IO.Directory.CreateDirectory(outputPath);
                        }
                        outputPath = ToShortPathName(outputPath);
                        // A PDF_JBIG2 request is converted with CCITT Group 4 compression instead;
                        // every other compression value passes through unchanged.
                        if (compressionFormat == CompressionFormat.PDF_JBIG2)
                        {
                            compressionFormat = CompressionFormat.CCITT_Group_4;
                        }
                        result = ImageStorage.ConvertToOutputWithCompr(inputFileNames, outputPath, OutputType.PDF, 0, Rotation.None, out result, out outputName, compressionFormat);
                        if (result == 0 && !string.IsNullOrEmpty(outputName))
                        {
                            outputName = Path.Combine(outputPath, outputName);
                            UtilityHelper.MoveFile(outputName, outputFileName);
                        }
                        else
                        {
                            throw new FileCreationFailedException(outputFileName, result, ToolkitManager.StatusToErrorText(result));
                        }
                    }
                    finally
                    {
                        try
                        {
                            if (System.IO.Directory.Exists(tempDir))
                            {
                                System.IO.Directory.Delete(tempDir, true);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new FileSavingFailedException(outputFileName, ex.Message);
            }
        }

        /// <summary>
        /// Maps each page's output file name, taken from GetId, to its last save time. A missing
        /// entry or the default DateTime both mean the page is not saved.
        /// </summary>
        public Dictionary<object, DateTime> SavedPagesInformation { get; private set; }

        /// <summary>
        /// Lists the numbers of pages with no recorded save time, in document order.
        /// </summary>
        public List<int> UnsavedPages
        {
            get
            {
                var list = new List<int>();
                foreach (var page in Pages)
                {
                    if (GetLastSaved(page) == default(DateTime))
                    {
                        list.Add(page.Number);
                    }
                }
                return list;
            }
        }

        protected void AddSavedInfo(PageBase page)
        {
            AddSavedInfo(page, DateTime.Now);
        }

        /// <summary>
        /// Adds or overwrites the entry; a null page or a page with no id is ignored.
        /// </summary>
        protected void AddSavedInfo(PageBase page, DateTime lastSaved)
        {
            if (page == null) { return; }
            object id = GetId(page);
            if (id == null) { return; }
            if (!SavedPagesInformation.ContainsKey(id))
            {
                SavedPagesInformation.Add(id, lastSaved);
            }
            else
            {
                SavedPagesInformation[id] = lastSaved;
            }
        }

        /// <summary>
        /// Drops the entry for the page if there is one; a null page or a page with no id is
        /// ignored.
        /// </summary>
        protected void RemoveSavedInfo(PageBase page)
        {
            if (page == null) { return; }
            object id = GetId(page);
            if (id == null) { return; }
            if (SavedPagesInformation.ContainsKey(id))
            {
                SavedPagesInformation.Remove(id);
            }
        }

        /// <summary>
        /// Returns default(DateTime) (DateTime.MinValue) when the page is null or has no entry;
        /// callers compare against that value to mean not saved.
        /// </summary>
        protected DateTime GetLastSaved(PageBase page)
        {
            DateTime lastSaved = new DateTime();
            if (page != null)
            {
                object id = GetId(page);
                if (SavedPagesInformation.ContainsKey(id))
                {
                    lastSaved = SavedPagesInformation[id];
                }
            }
            return lastSaved;
        }

        /// <summary>
        /// Looks the number up with GetPage; a number with no page yields false through the null
        /// check below.
        /// </summary>
        public bool IsSaved(int pageNumber)
        {
            return IsSaved(GetPage(pageNumber));
        }

        /// <summary>
        /// True only when the page has an entry whose time is not the default value.
        /// </summary>
        public bool IsSaved(PageBase page)
        {
            if (page != null)
            {
                object id = GetId(page);
                if (SavedPagesInformation.ContainsKey(id))
                {
                    var s = SavedPagesInformation[id];
                    return SavedPagesInformation[id] != default(DateTime);
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Pages are identified by their output file name, so two pages with the same file name
        /// share one saved entry.
        /// </summary>
        private object GetId(PageBase page)
        {
            if (page == null) { return null; }
            return page.OutputFileName;
        }
	}
}
