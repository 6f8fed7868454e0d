/*
 * Checks shared helpers and singletons against real files in temporary folders. It covers level
 * filtering and file rotation in the log, round trips through the text serializer and the shortcut
 * store, undo sessions that step back and forth as one entry, the print manager's page choice and
 * paging, the performance panel's two modes, and pure lookups for file types, paper sizes and
 * configuration values. Several of these are process-wide instances (log, shortcut, undo and
 * configuration), so each test resets or reconfigures the one it uses before asserting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using PaperSize = Galtarix.Eclipse.Toolkit.ScannerSetting.PaperSize;
using PaperOrientation = Galtarix.Eclipse.Toolkit.ScannerSetting.PaperOrientation;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.Common;
using WelraNia.Common.UI;
using WelraNia.Common.UI.UndoRedo;
using WelraNia.UI.Common.JobBaseManager;
using WelraNia.UI.Common.Utilities;
using Xunit;

namespace WelraNia.Tests
{
    public class CommonLibrariesTests
    {
        /// <summary>
        /// A minimal concrete settings class: loading and saving are no-ops, because the test
        /// persists it through TextSerializer instead.
        /// </summary>
        private class Settings : BaseApplicationSettings
        {
            public override void LoadSettings() { }
            public override void SaveSettings() { }
        }

        [Fact]
        public void LogManagerWritesWhatItsLevelLetsThroughAndRotates()
        {
            string dir = TestImages.NewFolder();
            var log = LogManager.GetInstance();
            // The log is reinitialized into a fresh folder at the Error level. A Debug message
            // must be dropped, and the ERROR one must reach log.txt.
            log.Initialize("log.txt", "logPrev.txt", "Tests", dir, LogLevel.Error);
            log.Log(this, "dropped", LogLevel.Debug);
            log.Log(this, "kept", LogLevel.ERROR);
            string text = File.ReadAllText(Path.Combine(dir, "log.txt"));
            Assert.Contains("kept", text);
            Assert.DoesNotContain("dropped", text);

            // Padding the file past 1 MiB (1,048,577 extra bytes) means the next entry is expected
            // to move the old contents into logPrev.txt and restart log.txt.
            File.AppendAllText(Path.Combine(dir, "log.txt"), new string('x', 1024 * 1024 + 1));
            log.Log(this, "after rotation", LogLevel.Fatal);
            Assert.Contains("kept", File.ReadAllText(Path.Combine(dir, "logPrev.txt")));
            Assert.DoesNotContain("kept", File.ReadAllText(Path.Combine(dir, "log.txt")));
        }

        [Fact]
        public void SettingsSurviveSaveAndLoadThroughTheTextSerializer()
        {
            // The theme holds embedded double quotes, so the round trip also checks that the
            // writer escapes them and the reader restores them.
            var settings = new Settings
            {
                Location = new Point(10, 20),
                Theme = "Galtarix \"Dark\" Style",
                OutputFileType = OutputType.PDF,
                FileTypes = new List<FileTypeInformation> { new FileTypeInformation(OutputType.MultiTIF, CompressionFormat.CCITTGroup4, true) },
            };
            string file = Path.Combine(TestImages.NewFolder(), "App.AppProfile");
            // The section name given here must match the one passed to ReadFile below.
            TextSerializer.WriteFile(file, "AppSettings", settings);

            var loaded = TextDeserializer.ReadFile<Settings>(file, "AppSettings");
            Assert.Equal(new Point(10, 20), loaded.Location);
            Assert.Equal("Galtarix \"Dark\" Style", loaded.Theme);
            Assert.Equal(OutputType.PDF, loaded.OutputFileType);
            Assert.Equal(CompressionFormat.CCITTGroup4, Assert.Single(loaded.FileTypes).CompressionFormat);
        }

        /// <summary>
        /// Records every action it receives and reports each one as handled, so the assertions can
        /// see exactly what reached it.
        /// </summary>
        private class Actor : IKeyboardActor
        {
            public readonly List<KeyboardAction> Handled = new List<KeyboardAction>();
            public string GetActorName() { return "Viewer"; }
            public bool HandleKeyboardAction(KeyboardAction action) { Handled.Add(action); return true; }
        }

        [Fact]
        public void ShortcutKeysMapKeysToActionsAndSurviveSaveAndLoad()
        {
            var manager = ShortcutKeysManager.GetInstance();
            var actor = new Actor();
            // The manager is process-wide, so it is cleared before the assignment and again before
            // loading. Only the saved file can then supply the mapping.
            manager.Reset();
            manager.Assign(actor, Keys.Control | Keys.R, KeyboardAction.RotateRight);
            string file = Path.Combine(TestImages.NewFolder(), "keys.xml");
            manager.Save(file);
            manager.Reset();
            manager.Load(file);

            // Ctrl+R is assigned and must be handled. Ctrl+L is not assigned, must return false
            // and must never reach the actor, so Handled ends up with the single RotateRight.
            Assert.True(manager.ProcessCmdKeys(actor, Keys.Control | Keys.R));
            Assert.False(manager.ProcessCmdKeys(actor, Keys.Control | Keys.L));
            Assert.Equal(new[] { KeyboardAction.RotateRight }, actor.Handled);
        }

        /// <summary>
        /// Each step is both an undoable action and its own manager. Undo is logged when it starts
        /// and redo when it ends, so the call list shows the order in which the steps were walked.
        /// </summary>
        private class Step : CompleteUndoableAction, IUndoableManager
        {
            public readonly List<string> Calls;
            private readonly string _name;
            public Step(string name, List<string> calls) { _name = name; Calls = calls; }
            protected override string CreateDescription() { return _name; }
            public void StartUndo(CompleteUndoableAction action) { Calls.Add("undo " + action.Description); }
            public void EndUndo(UndoableAction action) { }
            public void StartRedo(UndoableAction action) { }
            public void EndRedo(CompleteUndoableAction action) { Calls.Add("redo " + action.Description); }
            public void StartCleanup(CompleteUndoableAction action, bool done) { }
            public void EndCleanup(UndoableAction action, bool done) { }
        }

        [Fact]
        public void UndoSessionStepsBackAndForwardAsOneEntry()
        {
            var manager = UndoRedoManager.GetInstance();
            // The undo manager is process-wide, so it is cleared first and the history holds only
            // this session.
            manager.Clear();
            var calls = new List<string>();
            var session = new UndoSession();
            var a = new Step("a", calls);
            var b = new Step("b", calls);
            // Two steps are added, the second with true. The commit is expected to report only
            // that step's description.
            session.Add(a, a, false);
            session.Add(b, b, true);
            var done = new List<string>();
            EventHandler<ActionsEventArgs> onDone = (s, e) => done.AddRange(e.Actions);
            // The handler is detached right after the commit so that later commits elsewhere do
            // not write into this list.
            manager.ActionsDone += onDone;
            session.Commit();
            manager.ActionsDone -= onDone;

            Assert.Equal(new[] { "b" }, done);
            // A count of 1 undoes the whole session, b and then a, and a redo of 1 replays it
            // forwards, a and then b. Afterwards the session can be undone again and nothing is
            // left to redo.
            manager.Undo(1);
            manager.Redo(1);
            Assert.Equal(new[] { "undo b", "undo a", "redo a", "redo b" }, calls);
            Assert.True(manager.IsUndoable);
            Assert.False(manager.IsRedoable);
        }

        [Fact]
        public void PrintManagerPrintsTheSelectedPagesFiles()
        {
            string dir = TestImages.NewFolder();
            var document = new DocumentBase("D1");
            for (int i = 1; i <= 3; i++)
            {
                string file = TestImages.Write(dir, i + ".png", 40, 60, Color.Blue);
                var page = new Page { OutputImage = new Galtarix.Eclipse.Toolkit.Pages.Image(file, ColorMode.Color), ThumbnailImage = new Galtarix.Eclipse.Toolkit.Pages.Image(file, ColorMode.Color) };
                document.AppendPage(new PageBase(document, page));
            }
            // Page numbers are 1-based, so pages 1 and 3 select the files 1.png and 3.png.
            document.SelectPages(new List<int> { 1, 3 });
            var printManager = new PrintManager();
            printManager.Initialize(document);

            // The background print job picks the files; this machine has no printer, so Print() stops there.
            try
            {
                // The private worker method is invoked directly with null sender and arguments. An
                // InvalidPrinterException wrapped by reflection is swallowed, while any other
                // failure fails the test.
                typeof(PrintManager).GetMethod("backgroundWorkerPrinting_DoWork", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(printManager, new object[] { null, null });
            }
            catch (TargetInvocationException e) when (e.InnerException is InvalidPrinterException)
            {
            }
            // Whatever the worker reached, the print document must list only the selected pages'
            // files, in page order.
            ImagePrintDocument printDocument = printManager.PrintDocument;
            Assert.Equal(new[] { "1.png", "3.png" }, printDocument.Document.ConvertAll(Path.GetFileName));

            // What the print controller does with the document: one page per file.
            int pages = 0;
            using (var sheet = new Bitmap(850, 1100))
            using (var g = Graphics.FromImage(sheet))
            {
                // The loop mimics a print controller: begin once, then print pages while the last
                // call set HasMorePages. Because it is a do-while, at least one page is always
                // printed.
                Invoke(printDocument, "OnBeginPrint", new PrintEventArgs());
                PrintPageEventArgs e;
                do
                {
                    // Each page draws on the same 850×1100 bitmap, with a 750×1000 margin box
                    // starting at (50, 50).
                    e = new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), null);
                    Invoke(printDocument, "OnPrintPage", e);
                    pages++;
                } while (e.HasMorePages);
                // The sheet's centre pixel (425, 550) falls inside the margin box, so it must show
                // the blue image.
                Assert.Equal(Color.Blue.ToArgb(), sheet.GetPixel(425, 550).ToArgb());
            }
            Assert.Equal(2, pages);
        }

        /// <summary>
        /// Calls a private instance method by name with one argument. If the name is not found,
        /// GetMethod returns null and the call throws NullReferenceException.
        /// </summary>
        private static void Invoke(object target, string method, object args)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new[] { args });
        }

        [Fact]
        public void PerformancePanelShowsTheBasicOrTheAdvancedFigures()
        {
            var ui = new PerformanceUI();
            var manager = new PerformancePanelManager(ui);
            // Basic mode shows 10 items. Setting a figure's value must update the UI item stored
            // under that figure's Id.
            Assert.Equal(10, ui.Items.Count);
            manager.Info.SheetCount.Value = "4";
            Assert.Equal("4", ui.Items[manager.Info.SheetCount.Id].Value);

            // Switching to advanced mode adds figures such as total CPU time, so the count rises
            // above 10.
            ui.AdvancedMode = true;
            Assert.Contains(manager.Info.TotalCpuTime, ui.Items);
            Assert.True(ui.Items.Count > 10);
        }

        [Fact]
        public void UtilityHelperMapsFileTypesCompressionsAndPaths()
        {
            Assert.Equal(OutputType.SingleTIF, UtilityHelper.GetOutputType("TIF"));
            Assert.Equal(OutputType.JPG, UtilityHelper.GetOutputType("jpeg"));
            Assert.Equal(OutputType.eUNKNOWN, UtilityHelper.GetOutputType("doc"));
            Assert.Equal("tif", UtilityHelper.GetFileTypeExtension(OutputType.MultiTIF));
            Assert.Equal(CompressionFormat.CCITTGroup4, UtilityHelper.GetCompressionFormat(
                UtilityHelper.GetCompressionFormatItemUIName(CompressionFormat.CCITTGroup4)));
            Assert.Equal(CompressionFormat.Default, UtilityHelper.GetCompressionFormat("barButtonItem_Other"));
            // With the last argument false, a trailing slash and letter case are expected not to
            // matter, so the two paths compare equal. With true they must differ.
            Assert.Equal(0, UtilityHelper.CompareFolderPaths("/tmp/Out/", "/TMP/out", false));
            Assert.NotEqual(0, UtilityHelper.CompareFolderPaths("/tmp/Out/", "/TMP/out", true));
            // The message "-37 - Paper jam" is expected to come back as "Paper jam." once the rule
            // is applied and the error number is stripped.
            Assert.Equal("Paper jam.", UtilityHelper.BuildMessageWithoutErrorNumber(UtilityHelper.BuildMessageBasedOnRule("-37 - Paper jam")));
        }

        [Fact]
        public void PaperHelperGivesSizesByOrientationAndUnit()
        {
            // Without a unit the sizes are in inches. The landscape A4 in millimetres swaps width
            // and height to 297×210.
            Assert.Equal(new[] { 8.3, 11.7 }, PaperHelper.GetPaperSizeDimensions(PaperSize.A4, PaperOrientation.Portrait));
            Assert.Equal(new[] { 297.0, 210.0 }, PaperHelper.GetPaperSizeDimensions(PaperSize.A4, PaperOrientation.Landscape, UnitType.Millimeter));
            Assert.Equal(new[] { 11.0, 17.0 }, PaperHelper.GetPaperSizeDimensions(PaperSize.Ledger, PaperOrientation.Portrait));
            Assert.Equal(new[] { 176.0, 250.0 }, PaperHelper.GetPaperSizeDimensions(PaperSize.ISO_B5, PaperOrientation.Portrait, UnitType.Millimeter));
        }

        [Fact]
        public void CommonsConfigValuesReadBackWhatWasSet()
        {
            // The configuration path points at a file that does not exist yet, so a parameter that
            // was never set reads back as an empty string.
            Environment.SetEnvironmentVariable("KCIO_CONFIG", Path.Combine(TestImages.NewFolder(), "kcio"));
            Assert.Equal(string.Empty, Commons.GetConfigParamString(Commons.VirtualRescanCategory, "InstallDirectory"));
            Commons.SetConfigParamString(Commons.VirtualRescanCategory, "InstallDirectory", "/opt/vrs");
            Commons.SetConfigParamInt(Commons.CondorCategory, "VRSEliteDemo", 1);
            // InstallationDirectory reads the value just written, and a stored 1 turns demo mode
            // on. A missing integer returns the default that was passed in, 7.
            Assert.Equal("/opt/vrs", Commons.InstallationDirectory);
            Assert.True(Commons.VRSEliteDemoMode);
            Assert.Equal(7, Commons.GetConfigParamInt(Commons.CondorCategory, "Missing", 7));
        }
    }
}
