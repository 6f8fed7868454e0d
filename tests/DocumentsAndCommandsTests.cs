/*
 * Checks the document manager and the commands layer against a scan manager that ScanningTests
 * starts on a given number of sheets. Open builds the two together, and ScanAll blocks until the
 * scan manager raises ScanCompleted. Each test then looks at page counts, files on disk and
 * enabled commands, and ends with scanManager.Exit(). The areas covered are scanning and
 * importing, the page limit, saving in each output type and the unsaved list, cut, copy and paste,
 * command enabling per application state, command saves into the folders held by the two settings
 * singletons, and the single image view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit.Storage;
using Galtarix.Vrs.Ocr;
using WelraNia.Common;
using WelraNia.Common.Exceptions;
using WelraNia.Common.UI;
using WelraNia.FSC.Shared;
using WelraNia.UI.CommandsManagerFS;
using WelraNia.UI.Common.JobBaseManager;
using WelraNia.UI.ScanManagerFS;
using WelraNia.VSC.Shared;
using Xunit;
using DocumentManager = WelraNia.UI.DocumentManager.DocumentManager;

namespace WelraNia.Tests
{
    /// <summary>The document manager (025 with 007's workers) and the commands (006 with 015's save).</summary>
    public class DocumentsAndCommandsTests
    {
        /// <summary>The program's branding; the test host has no entry assembly to take the title from.</summary>
        private class Branding : WelraNia.UI.Common.OEMBase.OEMResourceManager
        {
            /// <summary>
            /// The base constructor takes "Tests", and the splash image is null, so nothing is
            /// drawn at start-up.
            /// </summary>
            public Branding() : base("Tests") { }
            public override System.Drawing.Image SplashScreenImage { get { return null; } }
            public override string ApplicationName { get { return "Tests"; } }
        }

        /// <summary>
        /// Builds the scan manager on `sheets` sheets and hands it to
        /// DocumentManager.CreateInstance with this branding. Every caller must call Exit on the
        /// scan manager when done.
        /// </summary>
        private static (VscScanManager, DocumentManager) Open(int sheets)
        {
            VscScanManager scanManager = ScanningTests.Start(ScanningTests.Paper(sheets));
            var documents = DocumentManager.CreateInstance(scanManager, null, new Branding());
            return (scanManager, documents);
        }

        /// <summary>
        /// Subscribes before calling start, so a ScanCompleted raised at once is not lost. The
        /// AutoResetEvent stays set until WaitOne takes it. The handler is never removed, so later
        /// scans also set this event. A scan that does not finish within 60 seconds fails the test.
        /// </summary>
        private static void ScanAll(VscScanManager scanManager, Action start)
        {
            var done = new AutoResetEvent(false);
            scanManager.ScanCompleted += (s, e) => done.Set();
            start();
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(60)), "no end of scan");
        }

        private static int TiffPages(string file)
        {
            // The using block disposes the image, which releases the file lock GDI+ holds on the
            // TIFF.
            using (var image = System.Drawing.Image.FromFile(file))
            {
                return image.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page);
            }
        }

        private static int PdfPages(string file)
        {
            // Import mode opens the PDF only for reading, which is enough to read PageCount.
            using (var pdf = PdfSharp.Pdf.IO.PdfReader.Open(file, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
            {
                return pdf.PageCount;
            }
        }

        [Fact]
        public void ScannedSheetsAndImportedFilesAreAppended()
        {
            var (scanManager, documents) = Open(2);
            // Two sheets give two pages.
            ScanAll(scanManager, scanManager.ScanAll);
            Assert.Equal(2, documents.PageCount);

            string dir = TestImages.NewFolder();
            var imported = new AutoResetEvent(false);
            // The test waits on ScanCompleted for an import too, so importing images is expected
            // to raise the scan manager's completion event.
            scanManager.ScanCompleted += (s, e) => imported.Set();
            documents.ImportImages(new[] { TestImages.Write(dir, "a.png", 50, 70, Color.Blue), TestImages.Write(dir, "b.png", 50, 70, Color.Green) });
            Assert.True(imported.WaitOne(TimeSpan.FromSeconds(60)));
            // 2 scanned + 2 imported = 4 pages. Numbering starts at 1, so page 4 is the last
            // imported image, and its output file must exist on disk.
            Assert.Equal(4, documents.PageCount);
            Assert.True(File.Exists(documents.GetPage(4).OutputFileName));
            scanManager.Exit();
        }

        [Fact]
        public void ThePageLimitRaisesItsError()
        {
            var (scanManager, documents) = Open(1);
            ScanAll(scanManager, scanManager.ScanAll);
            PageBase page = documents.GetPage(1);
            // The document starts with the one scanned page, and the loop adds MaximumDemoPages −
            // 1 clones, so it holds exactly the limit. With a limit of 10, for example, 1 + 9 = 10
            // pages, and the 11th append throws.
            for (int i = 1; i < DocumentManager.MaximumDemoPages; i++)
            {
                documents.AppendPage(page.Clone());
            }
            Assert.Throws<PageLimitExceededException>(() => documents.AppendPage(page.Clone()));
            scanManager.Exit();
        }

        [Fact]
        public void SaveWritesEachFormatAndMarksThePagesSaved()
        {
            var (scanManager, documents) = Open(3);
            ScanAll(scanManager, scanManager.ScanAll);
            string dir = TestImages.NewFolder();

            // Clears every selection first, so only page 2 is selected when Save runs.
            documents.UnselectPages(documents.PageNumbers);
            documents.SelectPages(new List<int> { 2 });
            // Save writes only the selected page. The folder holds just one.jpg, and pages 1 and 3
            // stay in UnsavedPages.
            Assert.True(documents.Save(Path.Combine(dir, "one.jpg"), OutputType.JPG, CompressionFormat.Default, false));
            Assert.Equal(new[] { "one.jpg" }, Directory.GetFiles(dir).Select(Path.GetFileName));
            Assert.Equal(new[] { 1, 3 }, documents.UnsavedPages);

            foreach (var type in new[] { OutputType.BMP, OutputType.PNG, OutputType.GIF, OutputType.SingleTIF })
            {
                // Single-page types write one file per page, so each type leaves three files whose
                // names start with "all" and end in its extension.
                Assert.True(documents.SaveAll(Path.Combine(dir, "all." + UtilityHelper.GetFileTypeExtension(type)), type, CompressionFormat.None, false));
                Assert.Equal(3, Directory.GetFiles(dir, "all*." + UtilityHelper.GetFileTypeExtension(type)).Length);
            }
            // With the last argument true, MultiTIF writes one file holding all three pages.
            Assert.True(documents.SaveAll(Path.Combine(dir, "multi.tif"), OutputType.MultiTIF, CompressionFormat.PackBytes, true));
            Assert.Equal(3, TiffPages(Path.Combine(dir, "multi.tif")));
            Assert.True(documents.SaveAll(Path.Combine(dir, "multi.pdf"), OutputType.PDF, CompressionFormat.Default, true));
            Assert.Equal(3, PdfPages(Path.Combine(dir, "multi.pdf")));
            // After the SaveAll calls, every page counts as saved.
            Assert.Empty(documents.UnsavedPages);
            scanManager.Exit();
        }

        [Fact]
        public void TheFastScanSaveWritesGroupFourTiffAndXpsWithEveryPage()
        {
            var (scanManager, documents) = Open(3);
            ScanAll(scanManager, scanManager.ScanAll);
            string dir = TestImages.NewFolder();

            // This overload takes a null fifth argument and a cancellation token that is never
            // cancelled.
            Assert.True(documents.SaveAll(Path.Combine(dir, "g4.tif"), OutputType.Tiff_Group4, CompressionFormat.None, true, null, CancellationToken.None));
            Assert.Equal(3, TiffPages(Path.Combine(dir, "g4.tif")));
            using (var image = System.Drawing.Image.FromFile(Path.Combine(dir, "g4.tif")))
            {
                // Reads property 259, the TIFF Compression tag, whose first two bytes are the
                // code. In the TIFF standard, 4 is CCITT Group 4.
                Assert.Equal(4, BitConverter.ToInt16(image.GetPropertyItem(259).Value, 0));
            }
            Assert.True(documents.SaveAll(Path.Combine(dir, "all.xps"), OutputType.Xps, CompressionFormat.None, true, null, CancellationToken.None));
            // An XPS file is an OPC package, so System.IO.Packaging can open it read-only. Each
            // page should be one FixedPage part.
            using (Package xps = Package.Open(Path.Combine(dir, "all.xps"), FileMode.Open, FileAccess.Read))
            {
                Assert.Equal(3, xps.GetParts().Count(p => p.ContentType == "application/vnd.ms-package.xps-fixedpage+xml"));
            }
            scanManager.Exit();
        }

        [Fact]
        public void CutCopyAndPasteMovePages()
        {
            var (scanManager, documents) = Open(3);
            ScanAll(scanManager, scanManager.ScanAll);
            // Page 1's file name is kept so the pasted copy can be shown to have a file of its
            // own.
            string first = documents.GetPage(1).OutputFileName;

            documents.UnselectPages(documents.PageNumbers);
            documents.SelectPages(new List<int> { 1 });
            documents.CopyPages();
            // Copy and paste appends a duplicate at the end: 3 + 1 = 4 pages. The duplicate's
            // output file differs from page 1's.
            documents.PastePages();
            Assert.Equal(4, documents.PageCount);
            Assert.NotEqual(first, documents.GetPage(4).OutputFileName);

            // A cut page is marked, and pasting moves it to the end.
            documents.UnselectPages(documents.PageNumbers);
            documents.SelectPages(new List<int> { 1 });
            documents.CutPages();
            Assert.True(documents.GetPage(1).Marked);
            // The cut page stays in place, so the count is unchanged. After the paste, the page
            // that was second becomes page 1.
            string second = documents.GetPage(2).OutputFileName;
            documents.PastePages();
            Assert.Equal(4, documents.PageCount);
            Assert.Equal(second, documents.GetPage(1).OutputFileName);
            scanManager.Exit();
        }

        /// <summary>
        /// The print manager is initialized with the documents before Commands gets it. Without a
        /// status bar argument, a new status bar is made. A no-op handler is attached to
        /// ApplicationStateChanged, so the event has a subscriber whenever the state changes.
        /// </summary>
        private static Commands NewCommands(VscScanManager scanManager, DocumentManager documents, Form form, GaltarixRibbonStatusBar statusBar = null)
        {
            var printManager = new PrintManager();
            printManager.Initialize(documents);
            var commands = new Commands(scanManager, documents, statusBar ?? new GaltarixRibbonStatusBar(),
                new PerformancePanelManager(new PerformanceUI()), form, printManager, VscApplicationSettings.GetInstance());
            commands.ApplicationStateChanged += (s, e) => { };
            return commands;
        }

        [Fact]
        public void CommandsFollowTheApplicationState()
        {
            var (scanManager, documents) = Open(1);
            using (var form = new Form())
            {
                Commands commands = NewCommands(scanManager, documents, form);
                // In thumbnail view with nothing scanned yet, Open is enabled and Save is not.
                commands.SwitchToThumbnail();
                Assert.True(commands.CanOpen());
                Assert.False(commands.CanSave());

                ScanAll(scanManager, commands.ScanAll);
                // Once the scan ends, the state is Ready, and Save, Print and the VIV command are
                // all enabled.
                Assert.Equal(ApplicationState.Ready, commands.GetCurrentApplicationState());
                Assert.True(commands.CanSave() && commands.CanPrint() && commands.CanShowVIV());

                // Setting the state directly shows the rules by themselves: Scanning disables
                // Save, Open and Print but allows Stop, and Printing forbids exiting.
                commands.SetCurrentApplicationState(ApplicationState.Scanning);
                Assert.False(commands.CanSave() || commands.CanOpen() || commands.CanPrint());
                Assert.True(commands.CanStopScan());
                commands.SetCurrentApplicationState(ApplicationState.Printing);
                Assert.False(commands.CanExitApplication());
            }
            scanManager.Exit();
        }

        [Fact]
        public void ScanAndSaveThroughCommandsEndInFiles()
        {
            var (scanManager, documents) = Open(2);
            using (var form = new Form())
            {
                Commands commands = NewCommands(scanManager, documents, form);
                ScanAll(scanManager, commands.ScanAll);

                // The scan console saves where its save dialog chose.
                string consoleDir = TestImages.NewFolder();
                // The console save takes its folder and file name from the VscApplicationSettings
                // singleton. An MTF save with the last argument true puts both pages in scan.tif.
                VscApplicationSettings.GetInstance().OutputScannedImagePath = consoleDir;
                VscApplicationSettings.GetInstance().OutputScannedImageName = "scan.tif";
                Assert.True(commands.Save(OutputType.MTF, CompressionFormat.None, true, true), "console save");
                Assert.Equal(2, TiffPages(Path.Combine(consoleDir, "scan.tif")));

                // The fast-scan app saves into its output folder, here with the OCR engine.
                string fastScanDir = TestImages.NewFolder();
                // The fast-scan save uses FscApplicationSettings for its folder, and the asserts
                // expect the default name Untitled. The factory must be cast and initialized
                // before GetEngine hands the engine to SaveAll.
                FscApplicationSettings.GetInstance().OutputScannedImagePath = fastScanDir;
                var factory = (OCREngineFactory)OcrEngineLoader.GetInstance().GetOCREngineFactory();
                factory.InitializeEngine();
                Assert.True(commands.SaveAll(OutputType.XPdf, CompressionFormat.None, true, factory.GetEngine(), CancellationToken.None), "ocr save");
                Assert.Equal(2, PdfPages(Path.Combine(fastScanDir, "Untitled.pdf")));
                // Save stays disabled after a save until SaveCompletedOrCancelled is called, and
                // only then does the second SaveAll run.
                Assert.False(commands.CanSave());
                commands.SaveCompletedOrCancelled();
                Assert.True(commands.SaveAll(OutputType.PNG, CompressionFormat.None, false, factory.GetEngine(), CancellationToken.None));
                // PNG is single-page, so two pages make two files whose names start with Untitled.
                Assert.Equal(2, Directory.GetFiles(fastScanDir, "Untitled*.png").Length);
            }
            scanManager.Exit();
        }

        [Fact]
        public void TheSingleImageViewShowsTheCurrentPageAndFollowsTheStatusBar()
        {
            var (scanManager, documents) = Open(2);
            using (var form = new Form())
            {
                var statusBar = new GaltarixRibbonStatusBar();
                var view = new WelraNia.UI.SingleImageManagerFS.GaltarixVSFSSIV();
                form.Controls.Add(view);
                Commands commands = NewCommands(scanManager, documents, form, statusBar);
                ScanAll(scanManager, commands.ScanAll);
                // The status bar is put in thumbnail view before Initialize, so setting SIV
                // afterwards is a change of view mode.
                statusBar.ViewMode = ViewModeEnum.ThumbnailView;
                var manager = new WelraNia.UI.SingleImageManagerFS.SingleImageManager();
                manager.Initialize(commands, documents, view, statusBar, null);

                statusBar.ViewMode = ViewModeEnum.SIV;
                PageBase page = documents.CurrentPage;
                // The page's OutputImageSize must match the pixel size of its output file.
                using (var image = System.Drawing.Image.FromFile(page.OutputFileName))
                {
                    Assert.Equal(image.Size, page.OutputImageSize);
                }
                // The vertical scroll bar covers the pages: its maximum is the page count, 2, and
                // its value is the current page's number.
                Assert.Equal(2, view.VScrollBar.Maximum);
                Assert.Equal(page.Number, view.VScrollBar.Value);

                // The status bar's fit-width mode maps to the viewer's fit-horizontal zoom mode.
                statusBar.FitMode = FitModeEnum.FitWidth;
                Assert.Equal(ZoomMode.VERSZoomModeFitHorizontal, view.SingleImageViewer.ZoomMode);

                // a hidden view asked to show comes up when the viewer's idle request runs
                form.Show();
                // The form is shown first, because WinForms reports a child's Visible as false
                // while its form is hidden. The update request is then run directly instead of
                // waiting for the idle event.
                view.Visible = false;
                manager.ShowView();
                view.ImageViewer.ExectueOptimizedUpdateUIRequest();
                Assert.True(view.Visible);
            }
            scanManager.Exit();
        }
    }
}
