/*
 * Tests an image-processing handler through the calls its acquisition host makes: Open,
 * ProcessImage per side, polling GetImageAndResults, ProcessError, DeleteAll, ResubmitAll and
 * Close. Settings builds the comma-separated key|value string that ProcessImage parses, starting
 * from every required key at 0. Get turns the thirteen-out-parameter call into a twelve-string
 * array and returns the per-sheet result code, where -155 means nothing is ready yet. One test
 * runs real images through an opened handler, while the others fill the handler's sheet queue
 * directly with hand-made sheets to control when results are paired, split and drained.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.McVrsIPHndlr;
using Xunit;

namespace WelraNia.Tests
{
    /// <summary>The image-processing handler (018) as its acquisition host calls it.</summary>
    public class ImageProcessingHandlerTests
    {
        /// <summary>
        /// The result code GetImageAndResults gives while no finished sheet is at the head of the
        /// queue; tests poll until it changes.
        /// </summary>
        private const int NotDone = -155;

        /// <summary>The settings every page must carry, as the batch class sends them (key|value, comma-separated).</summary>
        private const string RequiredSettings =
            "AnalyzeColor AnnotateEnable AnnotationLeftOffset AnnotationOffsetUnits AnnotationPageIndexStartValue AnnotationRotation " +
            "AnnotationTopOffset AutoBrightness AutoContrast AutoCrop AutoDeskew AutoOrientation AutoProfileConfidenceThreshold " +
            "AutoProfileEnable BGSmoothing BGSmoothingAggr BGSmoothingColor BOORTrapEnable BOORTrapThreshold BWBrightness BWContrast " +
            "BarEnable BlackBG BlnkPgCtntSensitivity BlnkPgDeletion BlnkPgDetectOnly CDumpImgDumpSrcImages CHealthEnable COORTrapEnable " +
            "COORTrapThreshold ColorBrightness ColorConfTrapEnable ColorConfTrapThreshold ColorContentAggr ColorContrast ColorDetect " +
            "ColorDetectColorChoice ColorGamma ColorMode ColorSmallObject ColorSmallObjectAggr ContrastSensitivity DDPIH DDPIV " +
            "DeleteThisImage DeskewContentEnable DeskewEdgesEnable DespeckleEnable DespeckleHeight DespeckleWidth DorvolinSCSIScanner " +
            "DorvolinSCSIVLDEnable DorvolinScsiErrRecEnable EdgeAggr EdgeCleanup EdgeFill FillHoles FilterAlg GrayBrightness GrayContrast " +
            "GrayGamma Halftone HalftoneDensity HvrsActiveOperatingMode I600Multicore IgnoreBackgroundColor IgnoreHoles IgnorePictures " +
            "IntelligentCleanup MergeMaxSize MergeSides MultiFeedTrapModeCap NoiseSensitivity PatchEnable PatchSearchDirection RawColor " +
            "UserColorMode WhiteBGThreshold";

        /// <summary>Every required setting at 0, then the given key|value pairs (a key given "-" is left out).</summary>
        private static string Settings(params string[] pairs)
        {
            // Every required key starts at "0" and each pair then overrides or adds its key. For
            // example, Settings("ColorMode|-") yields every required key except ColorMode, and
            // Settings("BarAlg|1") adds BarAlg to the list.
            var values = RequiredSettings.Split(' ').ToDictionary(k => k, k => "0");
            foreach (string[] kv in pairs.Select(p => p.Split('|')))
            {
                if (kv[1] == "-")
                    values.Remove(kv[0]);
                else
                    values[kv[0]] = kv[1];
            }
            // The result looks like "AnalyzeColor|0,AnnotateEnable|0,...", one key|value per
            // entry.
            return string.Join(",", values.Select(kv => kv.Key + "|" + kv.Value));
        }

        /// <summary>A handler opened in single-thread mode; its VRS server logs into the test's folder.</summary>
        private static McVrsIPHndlr Open(string folder)
        {
            Galtarix.Eclipse.Toolkit.ToolkitManager.LogFolder = Path.Combine(folder, "log");
            var handler = new McVrsIPHndlr();
            // Open returns 0 on success; the handler runs in the single-thread asynchronous mode.
            Assert.Equal(0, handler.Open((int)McVrsIPHndlr.eMultiCoreMode.SingleThreadModeAsync));
            return handler;
        }

        private static int Get(McVrsIPHndlr handler, bool duplex, out string[] results)
        {
            int resultCode;
            // Slots as checked in the tests: 0-1 input files, 2-3 output images, 4-5 classifier
            // images, 6-7 values read back as "0", 8-9 Base64 class names, 10-11 per-side results
            // XML.
            results = new string[12];
            int code = handler.GetImageAndResults(duplex, out results[0], out results[1], out results[2], out results[3],
                out results[4], out results[5], out results[6], out results[7], out results[8], out results[9],
                out results[10], out results[11], out resultCode);
            // The call itself must succeed; how the sheet fared comes back only through
            // resultCode.
            Assert.Equal(0, code);
            return resultCode;
        }

        [Fact]
        public void DualSidedSheetIsProcessedAndItsResultsComeBackPerSide()
        {
            // The folder must be named McVrsIPHndlr because the expected output paths are made by
            // replacing that name with McVrsIPHndlr\Out.
            string images = Path.Combine(TestImages.NewFolder(), "McVrsIPHndlr");
            Directory.CreateDirectory(images);
            string front = TestImages.Write(images, "front.jpg", 60, 80, Color.Red);
            string back = TestImages.Write(images, "back.jpg", 60, 80, Color.Blue);
            McVrsIPHndlr handler = Open(images);
            string[] r;
            // Nothing has been submitted yet, so the first poll reports not done.
            Assert.Equal(NotDone, Get(handler, true, out r));

            // Only the front enables auto-profiling, with a confidence threshold of 40. The two
            // calls otherwise differ in file and in the fourth argument, true for the front and
            // false for the back.
            Assert.Equal(0, handler.ProcessImage(true, Settings("AutoProfileEnable|1", "AutoProfileConfidenceThreshold|40"), front, true, 0, true));
            Assert.Equal(0, handler.ProcessImage(true, Settings(), back, false, 0, true));
            // Polls every 50 ms and gives up after 60 seconds, leaving the last code to the
            // assertion below.
            var clock = Stopwatch.StartNew();
            int resultCode;
            while ((resultCode = Get(handler, true, out r)) == NotDone && clock.Elapsed < TimeSpan.FromSeconds(60))
                Thread.Sleep(50);

            Assert.Equal(0, resultCode);
            // Slots 0 and 1 hold the input paths, front then back.
            Assert.Equal(new[] { front, back }, new[] { r[0], r[1] });
            // Outputs go to the "Out" folder beside the input, classifier images to "rtf".
            Assert.Equal(new[] { front.Replace("McVrsIPHndlr", @"McVrsIPHndlr\Out"), back.Replace("McVrsIPHndlr", @"McVrsIPHndlr\Out") }, new[] { r[2], r[3] });
            // Each output image is byte-for-byte the same as its input.
            Assert.Equal(File.ReadAllBytes(front), File.ReadAllBytes(Path.Combine(images, "Out", "front.jpg")));
            Assert.Equal(File.ReadAllBytes(back), File.ReadAllBytes(Path.Combine(images, "Out", "back.jpg")));
            string rtf = Path.Combine(images, "rtf");
            // Classifier images go to an "rtf" folder beside the inputs, named after the input
            // with a .tif extension.
            Assert.Equal(new[] { Path.Combine(rtf, "front.tif"), Path.Combine(rtf, "back.tif") }, new[] { r[4], r[5] });
            // Only the auto-profiled front is classified (into no class).
            Assert.Equal(Galtarix.Eclipse.Toolkit.ColorMode.Bitonal, new Galtarix.Eclipse.Toolkit.Pages.Image(r[4]).ColorMode);
            // The back's classifier path is returned, but no file exists there.
            Assert.False(File.Exists(r[5]));
            // No class name was found, so slot 8 is null rather than an encoded empty string.
            Assert.Null(r[8]);
            // Each side's results come back as their own document, page ids 1 and 2.
            Assert.Equal("<VRS_results><page id=\"1\"></page></VRS_results>", r[10]);
            Assert.Equal("<VRS_results><page id=\"2\"></page></VRS_results>", r[11]);
            // The finished sheet was removed, so the next poll is back to not done.
            Assert.Equal(NotDone, Get(handler, true, out r));

            // Close ends the application's message loops (no pipe host holds the server): on a thread of its own here.
            int closed = -1;
            // closed starts at -1, so the assertion fails unless Close returns 0; Join waits for
            // it.
            var closing = new Thread(() => closed = handler.Close());
            closing.Start();
            closing.Join();
            Assert.Equal(0, closed);
            // After Close, the classifier folder holds no files.
            Assert.Empty(Directory.GetFiles(rtf));
        }

        [Fact]
        public void BatchClassSettingsAreParsedIntoThePageSettings()
        {
            string images = Path.Combine(TestImages.NewFolder(), "McVrsIPHndlr");
            Directory.CreateDirectory(images);
            McVrsIPHndlr handler = Open(images);
            // The scanner name is sent Base64-encoded and expected back decoded.
            string name = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("Scanner A"));
            // BarEnable and BarTextBase64 are given 7 and 3 but read back as 1 below.
            // DeskewEdgesEnable 1 becomes DeskewEdges 1 while DeskewContentEnable stays 0.
            Assert.Equal(0, handler.ProcessImage(false,
                Settings("BarEnable|7", "BarAlg|1", "BarHeight|2", "BarLength|3", "BarMaxPerLine|4", "BarMaxPerPage|5", "BarQualifiers|6",
                         "BarSearchDirection|7", "BarType|8", "BarWidth|9", "BarTextBase64|3", "ColorMode|2", "DDPIH|300",
                         "ScannerName|" + name, "AnnotationString|Batch 7", "DeskewEdgesEnable|1"),
                TestImages.Write(images, "1.jpg", 20, 20, Color.White), true, 0, false));
            // Without bar codes enabled their settings may be missing; a required setting may not.
            Assert.Equal(0, handler.ProcessImage(false, Settings("BarEnable|0"), TestImages.Write(images, "2.jpg", 20, 20, Color.White), true, 0, false));
            // Removing the required ColorMode key makes ProcessImage return -1.
            Assert.Equal(-1, handler.ProcessImage(false, Settings("ColorMode|-"), TestImages.Write(images, "3.jpg", 20, 20, Color.White), true, 0, false));
            // Turning bar codes on without the other Bar keys fails as well, so those keys are
            // required only when BarEnable is on.
            Assert.Equal(-1, handler.ProcessImage(false, Settings("BarEnable|1"), TestImages.Write(images, "4.jpg", 20, 20, Color.White), true, 0, false));

            VrsCmdSettings[] settings;
            // The queue is read under a lock on the queue object itself.
            lock (handler.GetQueue())
                settings = handler.GetQueue().Select(i => i.Sheet.Front.VrsCmdSettings).ToArray();
            // The first two queued sheets are 1.jpg and 2.jpg, in submission order.
            VrsCmdSettings first = settings[0], second = settings[1];
            // Every other bar value comes back exactly as sent, 2 through 9.
            Assert.Equal(new int?[] { 1, 1, 2, 3, 4, 5, 6, 7, 8, 9, 1 }, new[] { first.BarEnable, first.BarAlg, first.BarHeight, first.BarLength,
                first.BarMaxPerLine, first.BarMaxPerPage, first.BarQualifiers, first.BarSearchDirection, first.BarType, first.BarWidth, first.BarTextBase64 });
            Assert.Equal(new int?[] { 2, 300, 1, 0 }, new[] { first.ColorMode, first.DDPIH, first.DeskewEdges, first.DeskewContent });
            Assert.Equal("Scanner A", first.ScannerName);
            Assert.Equal("Batch 7", first.AnnotationString);
            // With bar codes off, BarAlg is unset, and NoVRSProcessing, never sent, also stays
            // null.
            Assert.Equal(new int?[] { 0, null, null }, new[] { second.BarEnable, second.BarAlg, second.NoVRSProcessing });
            Assert.Null(second.ScannerName);
            // Each sheet gets the next classification image sequence number.
            Assert.Equal(new int?[] { 0, 1 }, new[] { first.CDumpImgDumpedImgSequence, second.CDumpImgDumpedImgSequence });
        }

        /// <summary>
        /// Output and classifier file names are the input name plus ".out" and ".tif", so each
        /// returned path shows which sheet it came from.
        /// </summary>
        private static Sheet SheetOf(string input, string resultsXml, string className = null)
        {
            var page = new Page(new Galtarix.Eclipse.Toolkit.Pages.Image(input, Galtarix.Eclipse.Toolkit.ColorMode.Color), Page.ImageType.FlatSheet)
            {
                OutputImage = new Galtarix.Eclipse.Toolkit.Pages.Image { Filename = input + ".out" },
                ClassifierImage = new Galtarix.Eclipse.Toolkit.Pages.Image { Filename = input + ".tif" },
                ClassifierClassName = className,
                VrsResults = new VrsResults { ResultsXML = resultsXml },
            };
            return new Sheet(page);
        }

        /// <summary>
        /// Stages a queue entry with a chosen side and completion flag, without any real processing
        /// behind it.
        /// </summary>
        private static SheetQueueItem Item(Sheet sheet, SheetQueueItem.FrontBackState side, bool complete)
        {
            return new SheetQueueItem(sheet) { Side = side, IsProcessingComplete = complete };
        }

        [Fact]
        public void ResultsWaitForBothHalvesAndErrorsComeOutInTurn()
        {
            // The handler is never opened; results here come only from what is put in its queue.
            var handler = new McVrsIPHndlr();
            SheetQueue queue = handler.GetQueue();
            string[] r;
            // An acquisition error comes out as the result code, in its place in the queue.
            Assert.Equal(0, handler.ProcessError(-38));
            // The error is returned once as the result code, and the queue is then empty again.
            Assert.Equal(-38, Get(handler, false, out r));
            Assert.Equal(NotDone, Get(handler, false, out r));

            // Duplex halves: a done front waits for its back.
            var front = Item(SheetOf("f.jpg", "<VRS_results><page id=\"1\"></page></VRS_results>", "Invoice"), SheetQueueItem.FrontBackState.DuplexFront, true);
            var back = Item(SheetOf("b.jpg", "<VRS_results><page id=\"1\"></page></VRS_results>"), SheetQueueItem.FrontBackState.DuplexBack, false);
            queue.Enqueue(front);
            queue.Enqueue(back);
            // The front is complete, but its back is not, so nothing is returned and the output
            // slots stay null.
            Assert.Equal(NotDone, Get(handler, true, out r));
            Assert.Null(r[0]);
            back.IsProcessingComplete = true;
            Assert.Equal(0, Get(handler, true, out r));
            // Front and back slots are filled from their respective sheets.
            Assert.Equal(new[] { "f.jpg", "b.jpg", "f.jpg.out", "b.jpg.out", "f.jpg.tif", "b.jpg.tif", "0", "0" }, r.Take(8));
            // The class name comes back Base64-encoded (ANSI); no class stays null.
            Assert.Equal(Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("Invoice")), r[8]);
            Assert.Null(r[9]);
            // Returning the pair removed both halves from the queue.
            Assert.Empty(queue);

            // Dual sides: one sheet whose results hold both pages; each side gets its own page.
            Sheet dual = SheetOf("d1.jpg", "<?xml version=\"1.0\"?><VRS_results><batch/><page id=\"1\"><a/></page><page id=\"2\"><b/></page><end/></VRS_results>");
            // Both sides share one results document holding pages 1 and 2.
            dual.Back = SheetOf("d2.jpg", dual.Front.VrsResults.ResultsXML).Front;
            queue.Enqueue(Item(dual, SheetQueueItem.FrontBackState.DuplexBoth, true));
            Assert.Equal(0, Get(handler, true, out r));
            // Each side keeps everything outside the page elements, including the XML declaration,
            // batch and end, plus only its own page.
            Assert.Equal("<?xml version=\"1.0\"?><VRS_results><batch/><page id=\"1\"><a/></page><end/></VRS_results>", r[10]);
            Assert.Equal("<?xml version=\"1.0\"?><VRS_results><batch/><page id=\"2\"><b/></page><end/></VRS_results>", r[11]);

            // Results of a dual-sided sheet without a second page are a bad parameter.
            Sheet single = SheetOf("s1.jpg", "<VRS_results><page id=\"1\"></page></VRS_results>");
            // The shared results hold only page 1, so there is no page for the back side.
            single.Back = SheetOf("s2.jpg", single.Front.VrsResults.ResultsXML).Front;
            queue.Enqueue(Item(single, SheetQueueItem.FrontBackState.DuplexBoth, true));
            int resultCode;
            string[] o = new string[12];
            // The call itself returns -2 here, so Get, which asserts a return of 0, cannot be
            // used; the result code is -1.
            Assert.Equal(-2, handler.GetImageAndResults(true, out o[0], out o[1], out o[2], out o[3], out o[4], out o[5],
                out o[6], out o[7], out o[8], out o[9], out o[10], out o[11], out resultCode));
            Assert.Equal(-1, resultCode);
        }

        [Fact]
        public void DeleteAllDrainsFinishedWorkAndTimesOutOnUnfinished()
        {
            var handler = new McVrsIPHndlr();
            SheetQueue queue = handler.GetQueue();
            queue.Enqueue(Item(SheetOf("a.jpg", null), SheetQueueItem.FrontBackState.SimplexFront, true));
            Assert.Equal(0, handler.ProcessError(-38));
            // A finished sheet and a queued error are both drained, and DeleteAll returns 0.
            Assert.Equal(0, handler.DeleteAll(1));
            Assert.Empty(queue);

            queue.Enqueue(Item(SheetOf("b.jpg", null), SheetQueueItem.FrontBackState.SimplexFront, false));
            // An unfinished sheet makes both DeleteAll and ResubmitAll return -3.
            Assert.Equal(-3, handler.DeleteAll(1)); // KER_TIMEOUT
            Assert.Equal(-3, handler.ResubmitAll(1));
        }
    }
}
