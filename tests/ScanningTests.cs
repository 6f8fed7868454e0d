/*
 * Runs VscScanManager against a folder-backed scanner and the file importer, with no form around
 * it. Paper fills a fresh folder with PNG pages, and Start points the scanner variable at a folder
 * and initializes a manager with its own log and image folders. Recorder subscribes to the
 * manager's events and collects what they report. Most tests start ScanOne, ScanAll or Import,
 * block in Recorder.Wait until the completion or error event fires, and then check statuses, input
 * names, sizes, colour modes, errors or performance figures. Each test calls Exit on its manager
 * at its end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.UI.ScanManagerFS;
using WelraNia.UI.ScanManagerFS.Enumeration;
using Xunit;

namespace WelraNia.Tests
{
    /// <summary>The scan manager (016) on the stand-in folder scanner and importer.</summary>
    public class ScanningTests
    {
        /// <summary>What a scan manager reports, recorded as it comes (pages are read when they arrive).</summary>
        private class Recorder
        {
            public readonly List<ScanStatusEnum> Statuses = new List<ScanStatusEnum>();
            public readonly List<string> Inputs = new List<string>();
            public readonly List<Size> FrontSizes = new List<Size>();
            public readonly List<ColorMode> Modes = new List<ColorMode>();
            public readonly List<int> PageCounts = new List<int>();
            public readonly List<string> Errors = new List<string>();
            /// <summary>
            /// Auto-reset: each Wait consumes one signal, so a later Wait blocks until the next
            /// scan ends.
            /// </summary>
            public readonly AutoResetEvent Done = new AutoResetEvent(false);
            public Galtarix.Eclipse.Toolkit.Analysis.ScanPerformance Performance;

            public Recorder(VscScanManager manager)
            {
                // Records manager.Status at the moment of each change, taking a lock on the list
                // while adding.
                manager.StatusChanged += (s, e) => { lock (Statuses) Statuses.Add(manager.Status); };
                manager.NewSheetAvailable += (s, e) =>
                {
                    // Only the front side's file name and size are kept per sheet, while Modes
                    // gets one entry per page, so a two-sided sheet adds two.
                    Inputs.Add(Path.GetFileName(e.Sheet.Front.InputFilePath));
                    FrontSizes.Add(e.Sheet.Front.OutputImage.SizeInPixels);
                    // Each page's output file is opened again to read the colour mode it was
                    // written with.
                    Modes.AddRange(e.Sheet.Pages.Select(p => new Galtarix.Eclipse.Toolkit.Pages.Image(p.OutputImage.Filename).ColorMode));
                    PageCounts.Add(e.Sheet.Pages.Count());
                };
                // Keeps only the latest figures, so after several batches it holds the last
                // batch's.
                manager.ScanPerformanceChanged += (s, e) => Performance = e.ScanPerformance;
                manager.ScanCompleted += (s, e) => Done.Set();
                // An error releases Wait just as completion does, so a failing scan returns at
                // once and shows up in Errors.
                manager.ScanError += (s, e) => { Errors.Add(e.KerrCode + " " + e.Message); Done.Set(); };
                // Import errors are recorded but do not release Wait.
                manager.ImportFileError += (s, e) => Errors.Add(e.Exception.Message);
            }

            public void Wait()
            {
                Assert.True(Done.WaitOne(TimeSpan.FromSeconds(60)), "no end of scan");
            }

            /// <summary>
            /// Errors is left as it is, so an error from an earlier batch still fails a later
            /// Assert.Empty.
            /// </summary>
            public void Clear()
            {
                Statuses.Clear();
                Inputs.Clear();
                FrontSizes.Clear();
                Modes.Clear();
                PageCounts.Clear();
            }
        }

        /// <summary>A folder of PNG pages (96 dpi), each one wider than the one before.</summary>
        internal static string Paper(int sheets)
        {
            string dir = TestImages.NewFolder();
            for (int i = 0; i < sheets; i++)
            {
                // Sheet i is 96 + 24·i pixels wide and 120 high at 96 dpi: 1, 1.25, 1.5 … inches
                // by 1.25 inches, alternating red and navy.
                TestImages.Write(dir, "page" + i + ".png", 96 + 24 * i, 120, i % 2 == 0 ? Color.Red : Color.Navy);
            }
            return dir;
        }

        /// <summary>A scan manager set up as a host does it, its new settings taking the scanner folder given.</summary>
        internal static VscScanManager Start(string scanFolder)
        {
            // Set before the manager is built, so the new scan settings it makes take this folder.
            Environment.SetEnvironmentVariable(FolderScan.FolderVariable, scanFolder);
            string data = TestImages.NewFolder();
            var manager = new VscScanManager();
            // Log and image folders go under a fresh folder, so no test sees another's files.
            manager.Initialize("Tests", new Control(), Path.Combine(data, "Log"), "Tests", Path.Combine(data, "Image"));
            return manager;
        }

        [Fact]
        public void ScanOneAndScanAllDeliverTheFolderSheetsInOrderWithTheStatusEvents()
        {
            VscScanManager manager = Start(Paper(3));
            var seen = new Recorder(manager);
            manager.ScanSettings.SetSetting(ScanSettingsId.OuputColorMode, ColorMode.Grayscale);
            manager.ScanSettings.SetSetting(ScanSettingsId.DPI, 200);
            manager.ScanSettings.SetSetting(ScanSettingsId.Sides, Sides.TwoSided);

            manager.ScanOne();
            seen.Wait();
            // ScanOne takes only the first file of the folder.
            Assert.Equal(new[] { "page0.png" }, seen.Inputs);
            // The first scan also finds and reserves the scanner before it starts.
            Assert.Equal(new[]
            {
                ScanStatusEnum.StartScanning, ScanStatusEnum.FindingScanner, ScanStatusEnum.ReservingScanner,
                ScanStatusEnum.ScannerReserved, ScanStatusEnum.ScanStarted, ScanStatusEnum.None,
            }, seen.Statuses.ToArray());
            Assert.Equal("Folder Scanner", manager.ScanSettings.GetSetting(ScanSettingsId.ScannerName));

            seen.Clear();
            manager.ScanAll();
            seen.Wait();
            Assert.Empty(seen.Errors);
            Assert.Equal(new[] { "page0.png", "page1.png", "page2.png" }, seen.Inputs);
            // With the scanner still reserved from the first scan, the second one reports only
            // start, started and none.
            Assert.Equal(new[] { ScanStatusEnum.StartScanning, ScanStatusEnum.ScanStarted, ScanStatusEnum.None }, seen.Statuses.ToArray());
            // 96 dpi paper scanned at 200 dpi, in gray, front and back.
            Assert.Equal(new[] { new Size(200, 250), new Size(250, 250), new Size(300, 250) }, seen.FrontSizes);
            Assert.All(seen.Modes, m => Assert.Equal(ColorMode.Grayscale, m));
            // Two-sided, so every sheet carries two pages.
            Assert.All(seen.PageCounts, n => Assert.Equal(2, n));
            manager.Exit();
        }

        [Fact]
        public void StopEndsABatch()
        {
            VscScanManager manager = Start(Paper(8));
            var seen = new Recorder(manager);
            // Attached after the Recorder, so each sheet is recorded before the stop is requested
            // from inside its own event.
            manager.NewSheetAvailable += (s, e) => manager.StopScan();

            manager.ScanAll();
            seen.Wait();
            // Sheets already under way may still arrive after the stop, so 1 to 4 of the 8 are
            // accepted.
            Assert.InRange(seen.Inputs.Count, 1, 4);
            Assert.Contains(ScanStatusEnum.ScanStopping, seen.Statuses);
            Assert.Equal(ScanStatusEnum.None, manager.Status);
            manager.Exit();
        }

        [Fact]
        public void AScanOfAnEmptyFolderEndsInTheNoPaperError()
        {
            VscScanManager manager = Start(TestImages.NewFolder());
            var seen = new Recorder(manager);

            manager.ScanAll();
            seen.Wait();
            // Assert.Single also proves that only one error was raised, and its text starts with
            // code -37.
            Assert.StartsWith("-37 ", Assert.Single(seen.Errors));
            Assert.Equal(ScanStatusEnum.None, manager.Status);
            manager.Exit();
        }

        [Fact]
        public void ImportOfGoodFilesGivesASheetForEachPage()
        {
            string dir = TestImages.NewFolder();
            string png = TestImages.Write(dir, "one.png", 50, 70, Color.Green);
            // The second page is gray (a gray palette): each page of the multi-page TIFF keeps its colour mode.
            string second = Path.Combine(dir, "two.png");
            using (var gray = new Bitmap(60, 70, System.Drawing.Imaging.PixelFormat.Format8bppIndexed))
            {
                var palette = gray.Palette;
                // An 8bpp bitmap has 256 entries, so the values 0–255 make a full gray ramp.
                for (int i = 0; i < palette.Entries.Length; i++)
                {
                    palette.Entries[i] = Color.FromArgb(i, i, i);
                }
                // Palette hands back a copy, so the edited palette must be set back to take
                // effect.
                gray.Palette = palette;
                gray.Save(second, System.Drawing.Imaging.ImageFormat.Png);
            }
            string tif, pdf;
            int pages;
            // Builds a two-page TIFF from both PNGs and a one-page PDF from the gray one; the out
            // values are file names within dir.
            ImageStorage.ConvertToOutput(new[] { png, second }, dir, OutputType.MultiTIF, 0, Rotation.None, out pages, out tif);
            ImageStorage.ConvertToOutput(new[] { second }, dir, OutputType.PDF, 0, Rotation.None, out pages, out pdf);
            VscScanManager manager = Start(dir);
            var seen = new Recorder(manager);

            manager.Import(new[] { png, Path.Combine(dir, tif), Path.Combine(dir, pdf) });
            seen.Wait();
            Assert.Empty(seen.Errors);
            // One sheet per page, so both TIFF pages report one.tif.
            Assert.Equal(new[] { "one.png", "one.tif", "one.tif", "two.pdf" }, seen.Inputs);
            Assert.Equal(new[] { new Size(50, 70), new Size(50, 70), new Size(60, 70), new Size(60, 70) }, seen.FrontSizes);
            // With one page per sheet, entries 1 and 2 are the TIFF's pages: colour, then gray.
            Assert.Equal(new List<ColorMode> { ColorMode.Color, ColorMode.Grayscale }, seen.Modes.GetRange(1, 2));
            Assert.Equal(ScanStatusEnum.None, manager.Status);
            manager.Exit();
        }

        [Fact]
        public void ImportOfAFileThatIsNoImageRaisesTheImportError()
        {
            string dir = TestImages.NewFolder();
            string bad = Path.Combine(dir, "bad.tif");
            // A .tif name with text content, which the importer has to reject.
            File.WriteAllText(bad, "not an image");
            VscScanManager manager = Start(dir);
            var seen = new Recorder(manager);

            manager.Import(new[] { bad });
            seen.Wait();
            Assert.Empty(seen.Inputs);
            // The only error is the toolkit's text for status -1003, and no sheet arrives.
            Assert.Equal(ToolkitManager.StatusToErrorText(-1003), Assert.Single(seen.Errors));
            manager.Exit();
        }

        [Fact]
        public void ScanSettingsSurviveSaveAndLoadWithTheScannerFolder()
        {
            string saved = Path.Combine(TestImages.NewFolder(), ScanSettings.DefaultFileName);
            // Set before new ScanSettings, whose scanner folder it becomes. Start then points the
            // variable at an empty folder, yet the loaded settings still scan these two pages.
            Environment.SetEnvironmentVariable(FolderScan.FolderVariable, Paper(2));
            var settings = new ScanSettings();
            settings.SetSetting(ScanSettingsId.DPI, 300);
            settings.Save(saved);

            VscScanManager manager = Start(TestImages.NewFolder());
            var seen = new Recorder(manager);
            manager.ScanSettings = ScanSettings.FromFile(saved);
            Assert.Equal(300, manager.ScanSettings.GetSetting(ScanSettingsId.DPI));
            manager.ScanAll();
            seen.Wait();
            Assert.Empty(seen.Errors);
            Assert.Equal(new[] { "page0.png", "page1.png" }, seen.Inputs);
            manager.Exit();
        }

        [Fact]
        public void ThePerformanceFiguresFollowTheSheetsOfEachBatch()
        {
            VscScanManager manager = Start(Paper(3));
            var seen = new Recorder(manager);
            manager.ScanSettings.SetSetting(ScanSettingsId.Sides, Sides.TwoSided);

            manager.ScanAll();
            seen.Wait();
            // Three two-sided sheets give six pages.
            Assert.Equal(3, seen.Performance.SheetCount);
            Assert.Equal(6, seen.Performance.PageCount);
            Assert.True(seen.Performance.TotalTime > 0);
            // Sheets per minute equals 3 × 60 / TotalTime to six decimals, so TotalTime counts
            // seconds: 2 seconds would give 90.
            Assert.Equal(3 * 60 / seen.Performance.TotalTime, seen.Performance.SheetsPerMinute, 6);

            manager.ScanOne();
            seen.Wait();
            // The new batch restarts the counts rather than adding to the last ones.
            Assert.Equal(1, seen.Performance.SheetCount);
            Assert.Equal(2, seen.Performance.PageCount);
            manager.Exit();
        }

        [Fact]
        public void ChoosingAPaperSetsItsSizeAndOrientation()
        {
            VscScanManager manager = Start(Paper(1));
            // The scanner is selected first so the paper choices it can take are known.
            Assert.True(manager.SelectScannerSilent("Folder Scanner"));
            var changed = new List<ScanSettingsId>();
            manager.ScanSettings.ScanSettingsChanged += (s, e) => changed.Add(e.Id);

            // Single needs exactly one A4 landscape entry among the capable values.
            Paper a4Landscape = manager.ScanSettings.Paper.CapableValues
                .Single(p => p.Size == PaperSize.A4 && p.Orientation == PaperOrientation.Landscape);
            // Setting Paper alone must update both the size and orientation settings and raise a
            // change carrying the Paper id.
            manager.ScanSettings.SetSetting(ScanSettingsId.Paper, a4Landscape);
            Assert.Equal(PaperSize.A4, manager.ScanSettings.PaperSize.Value);
            Assert.Equal(PaperOrientation.Landscape, manager.ScanSettings.PaperOrientationController.Value);
            Assert.Contains(ScanSettingsId.Paper, changed);
            manager.Exit();
        }
    }
}
