/*
 * Drives the thumbnail viewer manager end to end in a shown form. A scan manager, document
 * manager, thumbnail UI, print manager, commands and status bar are built and handed to the
 * manager's Initialize. Three images are then imported, and the test checks that the browser's
 * items mirror the document's pages. A click must update the document's current and selected page,
 * and a deletion must renumber the remaining thumbnails. The status bar's zoom and the manager's
 * thumbnail size must stay equal. WaitFor pumps Windows Forms messages while it polls, since the
 * view catches up with the test's calls only later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WelraNia.Common;
using WelraNia.Common.UI;
using WelraNia.UI.CommandsManagerFS;
using WelraNia.UI.Common.BatchViewer;
using WelraNia.UI.ScanManagerFS;
using WelraNia.UI.ThumbnailManager;
using Xunit;
using DocumentManager = WelraNia.UI.DocumentManager.DocumentManager;

namespace WelraNia.Tests
{
    /// <summary>The thumbnail manager (042) between 017's browser, the document and the commands.</summary>
    public class ThumbnailManagerTests
    {
        private static void WaitFor(Func<bool> condition)
        {
            // This makes at most 200 rounds of 20 ms, about four seconds plus pumping time. The
            // final assert checks the condition again, so a timeout fails the test rather than
            // passing silently.
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        [Fact]
        public void ThumbnailsFollowTheDocumentAndSendSelectionToTheCommands()
        {
            VscScanManager scanManager = ScanningTests.Start(ScanningTests.Paper(0));
            using (var form = new Form { Size = new Size(900, 700) })
            {
                var documents = DocumentManager.CreateInstance(scanManager, form, null);
                var statusBar = new GaltarixRibbonStatusBar();
                var ui = new BatchThumbnailViewerUI { Dock = DockStyle.Fill };
                ui.Initialize(new GaltarixToolTipController(), null, null, null, new GaltarixVScrollBar());
                form.Controls.Add(ui);
                form.Show();
                var printManager = new PrintManager();
                printManager.Initialize(documents);
                var commands = new Commands(scanManager, documents, statusBar, new PerformancePanelManager(new PerformanceUI()), form, printManager,
                    WelraNia.VSC.Shared.VscApplicationSettings.GetInstance());
                var manager = BatchThumbnailViewerManager.CreateInstance();
                manager.Initialize(commands, documents, ui, form, statusBar);
                // This handler copies the manager's size to the status bar whenever the manager
                // asks, which the last zoom assertion depends on.
                manager.RequestUpdateZoomScaleUI += (s, e) => statusBar.ZoomScaleValue = manager.ThumbnailDisplaySize;
                statusBar.ViewMode = ViewModeEnum.ThumbnailView;

                string dir = TestImages.NewFolder();
                var imported = new AutoResetEvent(false);
                // The handler is attached before ImportImages, so a completion raised during the
                // call still sets the event.
                scanManager.ScanCompleted += (s, e) => imported.Set();
                // Three 60×80 green files, a.png, b.png and c.png, become pages 1 to 3.
                documents.ImportImages(new[] { "a", "b", "c" }.Select(n => TestImages.Write(dir, n + ".png", 60, 80, Color.Green)).ToArray());
                Assert.True(imported.WaitOne(TimeSpan.FromSeconds(60)));

                EclipseImageBrowser browser = ui.eclipseImageBrowser1;
                Group group = ui.GetGroups()[0];
                // After import, the last page, 3 of 3, is expected to be active.
                WaitFor(() => group.Items.Count == 3 && browser.ActiveItemId != null && browser.ActiveItemId.PageNumber == 3);
                // Items must be in page order, compared by output file name.
                Assert.Equal(documents.Pages.Select(p => p.OutputFileName), group.Items.Select(i => i.OutputFileName));
                Assert.Equal(new[] { 3 }, group.Items.Where(i => i.Selected).Select(i => i.Id.PageNumber));

                // A click makes the page current and the only one selected, in the document too.
                browser.ClickOnItem(0, 0, MouseButtons.Left, Keys.None);
                WaitFor(() => browser.ActiveItemId.PageNumber == 1);
                Assert.Equal(1, documents.CurrentPage.Number);
                Assert.Equal(new List<int> { 1 }, documents.GetSelectedPages());
                Assert.Equal(new[] { 1 }, group.Items.Where(i => i.Selected).Select(i => i.Id.PageNumber));

                // Deleted pages leave the view, the others are numbered again.
                string last = documents.GetPage(3).OutputFileName;
                documents.DeletePages(new List<int> { 1 });
                WaitFor(() => group.Items.Count == 2);
                Assert.Equal(new[] { 1, 2 }, group.Items.Select(i => i.Id.PageNumber));
                // With page 1 deleted, the old page 3 is now page 2, at item index 1.
                Assert.Equal(last, group.Items[1].OutputFileName);

                // The status bar's zoom is the thumbnail size, and a zoom step goes back to it.
                statusBar.ZoomScaleValue = 200;
                // Setting the status bar's zoom changes ThumbnailDisplaySize at once, with no
                // waiting.
                Assert.Equal(200, manager.ThumbnailDisplaySize);
                manager.Zoom_ZoomIn(true);
                Assert.True(manager.ThumbnailDisplaySize > 200);
                // The zoom step must also have raised RequestUpdateZoomScaleUI, so the status bar
                // shows the new size.
                Assert.Equal(manager.ThumbnailDisplaySize, statusBar.ZoomScaleValue);
                manager.Exit();
            }
            scanManager.Exit();
        }
    }
}
