/*
 * Drives the scan console's main form end to end on the test thread. Open points the folder
 * scanner at a prepared folder, removes saved scan settings, swaps in resources named "Scan
 * Console", builds and initializes the form and installs a scanner dialog that confirms itself.
 * Each test selects the scanner from the ribbon and most then scan; all of them reach the form's
 * private controls and managers through Field and pump messages with WaitFor until the form
 * settles. The thumbnail test needs an X server with xdotool for real mouse and Ctrl input. Every
 * test ends in Close, so the next one starts from the same folders.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.Common;
using WelraNia.Common.UI;
using WelraNia.UI.Common.BatchViewer;
using WelraNia.UI.CommandsManagerFS;
using WelraNia.UI.MainForm.Forms;
using WelraNia.UI.SingleImageManagerFS;
using WelraNia.VSC.Shared;
using Xunit;
using DocumentManager = WelraNia.UI.DocumentManager.DocumentManager;

namespace WelraNia.Tests
{
    /// <summary>The scan console's main form (033) as its program (030) makes it: new, Initialize, shown.</summary>
    public class ScanConsoleTests
    {
        /// <summary>The scan console's resources named as the program's title would name them; the test host has no entry assembly.</summary>
        private class Resources : ScanConsoleResources
        {
            public override string ApplicationName { get { return "Scan Console"; } }
        }

        /// <summary>
        /// Reads a private instance field by name, looked up on the object's runtime type only, and
        /// casts it to T. A wrong name gives a null FieldInfo and so a NullReferenceException; a
        /// wrong T throws InvalidCastException.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>Lets the form's messages run until the condition holds.</summary>
        internal static void WaitFor(Func<bool> condition, string what)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                // The condition is checked before each pump, so a wait that never succeeds fails
                // after about 60 seconds with a message naming what was awaited instead of hanging
                // the run.
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(60), "waited in vain for " + what);
                // DoEvents runs the form's queued messages on this thread; without it, work the
                // form posts to its UI thread would never run and the condition could never
                // change.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>The main form as the program makes it, its scanner dialog taking the first scanner of the folder's.</summary>
        internal static MainForm Open(string scanFolder)
        {
            // Set before the form exists, so the scan settings it creates take this folder as the
            // scanner's.
            Environment.SetEnvironmentVariable(FolderScan.FolderVariable, scanFolder);
            // Removes scan settings saved by an earlier run so a resolution or scanner kept there
            // cannot carry into this test; File.Delete does nothing when the file is absent.
            File.Delete(Path.Combine(VscApplicationSettings.GetInstance().ApplicationDataPath, "ScanSettings.ssp"));
            // Overwrites the private static instance by reflection so that the form, built next,
            // reads the resources declared above.
            typeof(ScanConsoleResources).GetField("sm_Instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new Resources());
            var form = new MainForm();
            form.Initialize();
            // Replaces the scanner-selection dialog. The returned form, once shown, loads the
            // manager, pushes its OK button and closes itself, so selecting a scanner finishes
            // without a user.
            ToolkitManager.CreateSelectScannerDialog = manager =>
            {
                var dialog = new Form();
                dialog.Shown += (s, e) => { manager.Load(); manager.OkButton.Push(); dialog.Close(); };
                return dialog;
            };
            form.Show();
            return form;
        }

        /// <summary>Closing deletes the images folder, which the program makes again at its next start.</summary>
        internal static void Close(MainForm form)
        {
            form.Close();
            form.Dispose();
            Directory.CreateDirectory(VscApplicationSettings.GetInstance().ApplicationImagesPath);
        }

        [Fact]
        public void SelectScanAllAndSaveFromTheRibbon()
        {
            // Two sheets of 96 and 120 pixels wide at 96 dpi, that is 1 and 1.25 inches.
            MainForm form = Open(ScanningTests.Paper(2));
            var commands = Field<Commands>(form, "_commandsManager");
            var documents = Field<DocumentManager>(form, "_documentManager");
            BarButtonItem scanAll = Field<BarButtonItem>(form, "barButtonItem_Home_Scan_ScanAll");
            try
            {
                // Scan All stays disabled until a scanner has been selected.
                Assert.False(scanAll.Enabled);
                Field<BarButtonItem>(form, "barButtonItem_Home_Scanner_Select").PerformClick();
                WaitFor(() => scanAll.Enabled, "a scanner");
                Assert.Equal("Folder Scanner", Field<BarStaticItem>(form, "barStaticItem_Statusbar_ScannerName").Caption);
                // 300 dpi picked on the ribbon (the default is 200).
                var resolution = (ComboBoxEdit)form.Controls.Find("barEditItem_ScanSettings_Resolution_DPI", true)[0];
                int edits = 0;
                // Counts resolution changes: a pick that the form kept undoing and redoing reaches
                // 10 changes and fails the test instead of looping.
                Field<RepositoryItemComboBox>(form, "repoItem_ScanSettings_Resolution_DPI").EditValueChanging += (s, e) => Assert.True(++edits < 10, "the pick went back and forth");
                resolution.SelectedItem = 300;
                Assert.Equal(300, resolution.EditValue);

                scanAll.PerformClick();
                // Waiting on the page count alone could let the checks run while the scan is still
                // ending, so the state must also be back to Normal.
                WaitFor(() => documents.PageCount == 2 && commands.GetCurrentApplicationState() == ApplicationState.Normal, "two scanned pages");
                // The image information panel shows the current page, the second sheet: 1.25 inches wide.
                var info = Field<ImageInformationPanelManager>(form, "_imageInformationPanelManager").Info;
                // The second sheet's 1.25 inches × 300 dpi = 375, which also shows the ribbon's
                // 300 reached the scan.
                Assert.Equal("375 pixels", info.ImageInfo.Width.Value);

                // The save dialog's choice, then the save the form runs after it.
                string folder = TestImages.NewFolder();
                VscApplicationSettings settings = VscApplicationSettings.GetInstance();
                settings.OutputScannedImagePath = folder;
                settings.OutputScannedImageName = "scan.pdf";
                // Save returns true on success, and the file must then appear under the configured
                // folder and name.
                Assert.True(commands.Save(OutputType.PDF, CompressionFormat.Default, true, true));
                Assert.True(File.Exists(Path.Combine(folder, "scan.pdf")));

                // The single view's status bar: zoom in, fit the page, then back to the original size.
                var statusBar = Field<GaltarixRibbonStatusBar>(form, "galtarixRibbonStatusBar1");
                // Switches to the single image view, whose viewer the zoom checks read.
                Field<BarButtonItem>(statusBar, "barItem_ViewMode_SIV").PerformClick();
                var viewer = Field<GaltarixVSFSSIV>(form, "viewer_singleImageViewer").SingleImageViewer;
                int scale = viewer.ZoomScale;
                ((Button)form.Controls.Find("barItem_ZoomSlider", true)[0].Controls[2]).PerformClick();
                Assert.True(viewer.ZoomScale > scale);
                Field<BarButtonItem>(statusBar, "barItem_FitMode_FitAll").PerformClick();
                Field<BarButtonItem>(statusBar, "barItem_FitMode_OriginalSize").PerformClick();
                // Original size is 100 percent whatever fit mode came before it.
                Assert.Equal(100, viewer.ZoomScale);
            }
            finally
            {
                Close(form);
            }
        }

        /// <summary>Gives the X server's mouse and keys the xdotool command, as a user's hands.</summary>
        private static void Xdotool(string command)
        {
            // WaitForExit lets each command finish before the test goes on, so a key is held
            // before the click that needs it; xdotool has to be on the path.
            Process.Start("xdotool", command).WaitForExit();
        }

        /// <summary>Clicks the page's thumbnail with the X server's mouse.</summary>
        private static void ClickThumbnail(BatchThumbnailViewerUI ui, int page)
        {
            EclipseImageBrowser browser = ui.eclipseImageBrowser1;
            // Pages are 1-based and only the first group is searched; the item's Bounds sit in the
            // browser's scrolled content.
            Rectangle bounds = ui.GetGroups()[0].Items[page - 1].Bounds;
            // AutoScrollPosition is zero or negative once scrolled, so adding it turns content
            // coordinates into client ones: an item at y 300 with the view scrolled 200 down lands
            // at y 100.
            bounds.Offset(browser.AutoScrollPosition);
            // Centre of the thumbnail, turned into screen coordinates because xdotool moves the
            // pointer across the whole screen.
            Point point = browser.PointToScreen(new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
            Xdotool("mousemove " + point.X + " " + point.Y + " click 1");
        }

        [Fact]
        public void ACtrlClickOnAThumbnailAddsThePageToTheSelectionOrTakesItOut()
        {
            MainForm form = Open(ScanningTests.Paper(3));
            var commands = Field<Commands>(form, "_commandsManager");
            var documents = Field<DocumentManager>(form, "_documentManager");
            BarButtonItem scanAll = Field<BarButtonItem>(form, "barButtonItem_Home_Scan_ScanAll");
            try
            {
                Field<BarButtonItem>(form, "barButtonItem_Home_Scanner_Select").PerformClick();
                WaitFor(() => scanAll.Enabled, "a scanner");
                scanAll.PerformClick();
                WaitFor(() => documents.PageCount == 3 && commands.GetCurrentApplicationState() == ApplicationState.Normal, "three scanned pages");
                // Switches to the thumbnail view so the thumbnails have on-screen bounds to click.
                Field<BarButtonItem>(Field<GaltarixRibbonStatusBar>(form, "galtarixRibbonStatusBar1"), "barItem_ViewMode_Thumbnail").PerformClick();
                var thumbnails = Field<BatchThumbnailViewerUI>(form, "viewer_batchThumbnailViewerUI");

                ClickThumbnail(thumbnails, 1);
                // A plain click makes page 1 current and the only selected page.
                WaitFor(() => documents.CurrentPage.Number == 1 && documents.GetSelectedPages().SequenceEqual(new[] { 1 }), "page 1 alone");
                // Ctrl goes down before the clicks and up after them.
                Xdotool("keydown ctrl");
                try
                {
                    // Waits until this process sees Ctrl held, so the next click counts as a
                    // Ctrl-click.
                    WaitFor(() => Control.ModifierKeys == Keys.Control, "Ctrl");
                    ClickThumbnail(thumbnails, 3);
                    // OrderBy makes the check independent of the order in which the selection
                    // lists its pages.
                    WaitFor(() => documents.GetSelectedPages().OrderBy(p => p).SequenceEqual(new[] { 1, 3 }), "pages 1 and 3");
                    ClickThumbnail(thumbnails, 1);
                    // A second Ctrl-click on page 1 removes it and leaves page 3 alone.
                    WaitFor(() => documents.GetSelectedPages().SequenceEqual(new[] { 3 }), "page 3 alone");
                }
                finally
                {
                    // Released in finally, so a failed wait does not leave Ctrl held for the X
                    // session and the tests after this one.
                    Xdotool("keyup ctrl");
                }
            }
            finally
            {
                // Closing with pages unsaved would ask to save them.
                documents.DeletePages(documents.PageNumbers);
                Close(form);
            }
        }

        [Fact]
        public void TheFileTypeChoicesAreTheConsolesAndTheSaveTakesThem()
        {
            MainForm form = Open(ScanningTests.Paper(1));
            var commands = Field<Commands>(form, "_commandsManager");
            BarButtonItem scanAll = Field<BarButtonItem>(form, "barButtonItem_Home_Scan_ScanAll");
            try
            {
                Field<BarButtonItem>(form, "barButtonItem_Home_Scanner_Select").PerformClick();
                WaitFor(() => scanAll.Enabled, "a scanner");
                scanAll.PerformClick();
                WaitFor(() => Field<DocumentManager>(form, "_documentManager").PageCount == 1 && commands.GetCurrentApplicationState() == ApplicationState.Normal, "a scanned page");

                // TIF in the File Type gallery (no choice kept from an earlier run), then LZW in the Compression menu.
                VscApplicationSettings settings = VscApplicationSettings.GetInstance();
                settings.FileTypes.Clear();
                var gallery = Field<GalleryDropDown>(form, "galleryDropDown_Home_File_Type");
                // Single demands exactly one item tagged TIF in the gallery's first group.
                gallery.PerformItemClick(gallery.Gallery.Groups[0].Items.Single(item => (string)item.Tag == "TIF"));
                Field<BarButtonItem>(form, "barButtonItem_Home_File_Type_LZW").PerformClick();

                // The save the form runs after its save dialog, with the console's settings: the TIFF is LZW-compressed.
                string folder = TestImages.NewFolder();
                settings.OutputScannedImagePath = folder;
                settings.OutputScannedImageName = "scan.tif";
                // Passes the settings' compression as the console would, and the next line
                // confirms that the menu click had set it to LZW.
                Assert.True(commands.Save(OutputType.SingleTIF, settings.OutputFileCompression, false, true));
                Assert.Equal(CompressionFormat.LZW, settings.OutputFileCompression);
                // Single requires the save to have written exactly one file; using releases the
                // file once it has been read.
                using (var image = System.Drawing.Image.FromFile(Directory.GetFiles(folder).Single()))
                {
                    // Property 259 is the TIFF Compression tag, and in the TIFF standard its value
                    // 5 means LZW; the first two bytes are read as an unsigned 16-bit number.
                    Assert.Equal(5, BitConverter.ToUInt16(image.GetPropertyItem(259).Value, 0));
                }
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void AnEmptyScanFolderEndsTheScanAndTheConsoleIsReadyAgain()
        {
            // An empty folder, so the scan finds no sheets.
            MainForm form = Open(TestImages.NewFolder());
            var commands = Field<Commands>(form, "_commandsManager");
            BarButtonItem scanOne = Field<BarButtonItem>(form, "barButtonItem_Home_Scan_ScanOne");
            try
            {
                Field<BarButtonItem>(form, "barButtonItem_Home_Scanner_Select").PerformClick();
                WaitFor(() => scanOne.Enabled, "a scanner");
                scanOne.PerformClick();
                // The state is already Scanning when the click returns, before any message is
                // pumped.
                Assert.Equal(ApplicationState.Scanning, commands.GetCurrentApplicationState());
                WaitFor(() => commands.GetCurrentApplicationState() == ApplicationState.Normal, "the end of the scan");
                // After the scan ends, Scan One is enabled again and no page has been added.
                Assert.True(scanOne.Enabled);
                Assert.Equal(0, Field<DocumentManager>(form, "_documentManager").PageCount);
                // With no pages, the status bar's empty page window does not keep File > Exit from closing the form.
                Field<BarButtonItem>(form, "barButtonItem_ApplicationMenu_Exit").PerformClick();
                // The form hides only as its messages are pumped, so the test waits for it.
                WaitFor(() => !form.Visible, "the console to close");
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void DoubleClickingTheScannerNameAsksForTheFolderToScan()
        {
            MainForm form = Open(TestImages.NewFolder());
            string asked = null;
            // Application.Idle fires whenever a message loop runs out of work, including the loop
            // of a dialog opened by the double-click. The handler finds the first visible form
            // other than the main one, records the texts of all its controls joined by "|", and
            // closes it so the call that showed it can return.
            EventHandler answer = (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                if (dialog != null)
                {
                    asked = string.Join("|", ConsolePanelsTests.All(dialog).Select(c => c.Text));
                    dialog.Close();
                }
            };
            try
            {
                Field<BarButtonItem>(form, "barButtonItem_Home_Scanner_Select").PerformClick();
                WaitFor(() => Field<BarButtonItem>(form, "barButtonItem_Home_Scan_ScanOne").Enabled, "a scanner");
                // Subscribed only after the scanner is selected, so the self-confirming scanner
                // dialog is not taken for the folder prompt.
                Application.Idle += answer;
                // Raises the protected OnDoubleClick on the status bar's scanner-name control;
                // asked is filled in before this call returns.
                ConsolePanelsTests.Raise(form.Controls.Find("barStaticItem_Statusbar_ScannerName", true)[0], "OnDoubleClick");
                // Contains on a string checks for a substring, so the prompt text may be one of
                // several joined texts.
                Assert.Contains("Folder of image files to scan", asked);
            }
            finally
            {
                // Unsubscribed so the handler cannot close forms in later tests.
                Application.Idle -= answer;
                Close(form);
            }
        }
    }
}
