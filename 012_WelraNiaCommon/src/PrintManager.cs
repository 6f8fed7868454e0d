/*
 * Drives printing of a document's page images. Initialize builds the dialogs, the worker, the
 * print document and the page-counting controller, and loads stored page settings; only after that
 * can ShowPageSettings and ShowPrint be used. ShowPrint creates a scratch temp directory, shows
 * the print dialog and, on OK, prints on a BackgroundWorker thread. PrintCompleted fires when the
 * worker finishes, with or without an error, or immediately when the dialog is dismissed; in both
 * cases the temp directory is deleted first. Both dialogs share one ImagePrintDocument, so page
 * settings apply to every print.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using WelraNia.UI.Common.JobBaseManager;

namespace WelraNia.Common
{
    public class PrintManager : IDisposable
    {
        BackgroundWorker backgroundWorkerPrinting;
        PrintDialog dlgPrint;
        PageSetupDialog dlgPageSettings;
        private ImagePrintDocument _printDocument;
        private PrintControllerWithStatusBar _printController;
        private DocumentBase _documentBase;
        private string _tempDir = string.Empty;
        /// <summary>
        /// Per-user registry subkey under HKCU that holds the stored page settings.
        /// </summary>
        private const string m_cstrVRSKey = @"SOFTWARE\Galtarix\VirtualReScan\VTC";
        #region Events

        public event EventHandler PrintCompleted;

        public ImagePrintDocument PrintDocument
        {
            get
            {
                return _printDocument;
            }
        }

        #endregion

        /// <summary>
        /// Must run before any other member, because they all use the fields created here.
        /// </summary>
        public void Initialize(DocumentBase documentBase)
        {
            this.backgroundWorkerPrinting = new BackgroundWorker();
            this.backgroundWorkerPrinting.WorkerSupportsCancellation = true;
            this.backgroundWorkerPrinting.RunWorkerCompleted += this.backgroundWorkerPrinting_RunWorkerCompleted;
            this.backgroundWorkerPrinting.DoWork += this.backgroundWorkerPrinting_DoWork;
            this.dlgPageSettings = new PageSetupDialog();
            this.dlgPrint = new PrintDialog();

            dlgPageSettings.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
            _documentBase = documentBase;
            _printDocument = new ImagePrintDocument();
            // The document is attached before LoadSettings so that stored margins can be written
            // into its default page settings.
            dlgPageSettings.Document = _printDocument;
            //Load Page Settings
            dlgPageSettings.LoadSettings(m_cstrVRSKey);
            dlgPrint.Document = _printDocument;

            _printController = new PrintControllerWithStatusBar();
            _printDocument.PrintController = _printController;
        }

        private void backgroundWorkerPrinting_DoWork(object sender, DoWorkEventArgs e)
        {
              // Runs on a worker thread. The file list is taken when printing starts, so the page
              // selection at that moment decides what prints.
              _printDocument.Document = GetImageFiles();
              _printDocument.Print();
        }

        private void backgroundWorkerPrinting_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Errors thrown by Print are shown in a message box rather than rethrown.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            this.TerminatePrint();
            if (PrintCompleted != null)
            {
                PrintCompleted(this, new EventArgs());
            }
        }

        /// <summary>
        /// Gets the images based on selection either the all images or the selected images.
        /// </summary>
        /// <returns>returns list of images paths as a string</returns>
        private List<string> GetImageFiles()
        {
            List<string> listImagePath = new List<string>();
            // If at least one page is selected, only those pages are printed, skipping page
            // numbers for which GetPage returns null. Otherwise every page is printed in
            // collection order.
            if (_documentBase.GetSelectedPages().Count > 0)
            {
                foreach (int page in _documentBase.GetSelectedPages())
                {
                    PageBase pageImg = _documentBase.GetPage(page);
                    if (pageImg != null)
                    {
                        listImagePath.Add(pageImg.OutputFileName);
                    }
                }
            }
            else
            {
                foreach (PageBase page in _documentBase.Pages)
                {
                    listImagePath.Add(page.OutputFileName);
                }
            }
            return listImagePath;
        }

        /// <summary>
        /// deletes the temp directory
        /// </summary>
        private void TerminatePrint()
        {
            // Before any ShowPrint, _tempDir is empty and Exists returns false, so nothing is
            // deleted; failures during deletion are ignored.
            if (Directory.Exists(_tempDir))
            {
                try
                {
                    Directory.Delete(_tempDir, true);
                }
                catch { }
            }
        }

        /// <summary>
        /// Cancel printing
        /// </summary>
        public void CancelPrinting()
        {
            // Cancels through the print document unless the worker already has cancellation
            // pending.
            if (!this.backgroundWorkerPrinting.CancellationPending)
            {
                _printDocument.CancelPrinting();
            }
        }

        /// <summary>
        /// Shows page settings option to user
        /// </summary>
        /// <param name="mainForm">represents main form of the application</param>
        public void ShowPageSettings(Form mainForm)
        {
            // Reloaded on every showing so the dialog reflects the stored values; they are saved
            // back only when the user presses OK.
            dlgPageSettings.LoadSettings(m_cstrVRSKey);
            if (dlgPageSettings.ShowDialog(mainForm) == DialogResult.OK)
            {
                dlgPageSettings.SaveSettings(m_cstrVRSKey);
            }
        }

        /// <summary>
        /// Shows Print settings option to user
        /// </summary>
        /// <param name="mainForm">Represents main form of the application</param>
        public void ShowPrint(Form mainForm)
        {
            // A fresh random directory is made for each ShowPrint, and only TerminatePrint removes
            // it.
            _tempDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            if (!Directory.Exists(_tempDir))
            {
                Directory.CreateDirectory(_tempDir);
            }
            Application.DoEvents();
            if (dlgPrint.ShowDialog(mainForm) == DialogResult.OK)
            {
                // Mono's print dialog wraps the document's controller in its status dialog on OK,
                // whose form the printing thread can't show: the status bar's controller prints.
                _printDocument.PrintController = _printController;
                // RunWorkerAsync throws InvalidOperationException if a previous print is still
                // running.
                this.backgroundWorkerPrinting.RunWorkerAsync();
            }
            else
            {
                // When the dialog is dismissed, cleanup and PrintCompleted happen synchronously on
                // the calling thread.
                this.TerminatePrint();
                if (PrintCompleted != null)
                {
                    PrintCompleted(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Requires Initialize to have run, since every field used here is dereferenced.
        /// </summary>
        public void Dispose()
        {
            backgroundWorkerPrinting.Dispose();
            backgroundWorkerPrinting = null;
            dlgPrint.Dispose();
            dlgPrint = null;
            dlgPageSettings.Dispose();
            dlgPageSettings = null;
            _printDocument.Dispose();
            _printDocument = null;
        }
    }
}
