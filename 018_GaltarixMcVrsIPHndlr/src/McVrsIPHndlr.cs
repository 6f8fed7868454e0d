using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Diagnostics;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Workflows;
using Galtarix.McVrsIPHndlr.Exceptions;
using Galtarix.McVrsIPHndlr.Properties;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using MultiCoreMode = Galtarix.McVrsIPHndlr.McVrsIPHndlr.eMultiCoreMode;

namespace Galtarix.McVrsIPHndlr
{
    [ClassInterface(ClassInterfaceType.None), ComVisible(true), ProgId("MCVRSSERVER.McVrsServer.5")]
    public class McVrsIPHndlr : StandardOleMarshalObject, IMcVrsIPHndlr
    {
        /// <summary>How the host runs the handler: alone, or as one of several processes that share the server mutex.</summary>
        public enum eMultiCoreMode { SingleThreadModeAsync = 0, MjpegSharedQueue = 1, FULL_BATCH = MjpegSharedQueue }

        public static EventWaitHandle MutexMgrDone = new EventWaitHandle(false, EventResetMode.AutoReset);
        private enum Side { Front = 0, Back, };
        private const string McVrsServerMutexName = "MCVRSSERVER_MUTEX";
        private Mutex m_McVrsServerMutex = null;
        private int m_McVrsServerMutexAcqCnt = 0;
        private Thread m_MutexThread = null;
        public static EventWaitHandle m_McVrsServerMutexEvent;
        public static int m_SignalMcVrsServerMutex = 0;
        private bool IsHVRSScanner = false;
        private bool IsSVRSScanner = false;
        private bool IsCGARescanSupported = false;

        #region "External logging"
        private TextWriter _tw = null;
        private AutoProfileConfig _apcfg = new AutoProfileConfig();
        private int _autoProfileMinConfidenceToLog = 0;

        public bool Logging {
            get { return _apcfg.ExternalLogEnable; }
            set { _apcfg.ExternalLogEnable = value; }
        }
        public bool DumpingImage {
            get { return _apcfg.ExternalLogDumpImageEnable; }
            set { _apcfg.ExternalLogDumpImageEnable = value; }
        }

        private string SideName(Side side) {
            return (side == Side.Front) ? Resources.AutoProfileSideFrontName : Resources.AutoProfileSideBackName;
        }

        private void LogClassifierResult(Side side, string classifierScore, string classifierClass, string inputfilename) {
            if (Logging) {
                string cname = (classifierClass != null && classifierClass.StartsWith("!")) ? "?" : classifierClass;
                string resultstring = String.Format("{0}\t{1}\t{2}\t{3}",SideName(side),classifierScore,cname,Path.GetFileName(inputfilename));
                TextWriter tw = GetWriter();
                tw.WriteLine(resultstring);
                tw.Flush();
                if (DumpingImage && Directory.Exists(dumpedAutoProfileImagePath)) {
                    File.Copy(inputfilename, Path.Combine(dumpedAutoProfileImagePath,Path.GetFileName(inputfilename)),true);
                }
            }
        }

        const String dumpedAutoProfileImagePath = @"C:\Temp";

        private void LogClassifierThreshold(int autoProfileConfidenceThreshold) {
            if (Logging && _autoProfileMinConfidenceToLog != autoProfileConfidenceThreshold) {
                _autoProfileMinConfidenceToLog = autoProfileConfidenceThreshold;
                string line = String.Format(Resources.AutoProfileConfidenceFormat,_autoProfileMinConfidenceToLog);
                TextWriter tw = GetWriter();
                tw.WriteLine(line);
                tw.Flush();
            }
        }

        private TextWriter GetWriter() {
            if (_tw == null) {
                _tw = new StreamWriter(_apcfg.LogFile, true);
            }
            return _tw;
        }

        #endregion
        private MultiCoreMode m_MultiCoreMode = MultiCoreMode.SingleThreadModeAsync;

        /// <summary>
        /// Gets <see cref="MultiCoreMode">Multicore mode</see> which is opened in Open method.
        /// </summary>
        /// <returns>Multicore mode which is opened in Open method.</returns>
        public MultiCoreMode MultiCoreMode { get { return m_MultiCoreMode; } }

        private string RecognitionTempFolder = "";

        private Sheet m_Sheet = null;
        private bool FrontSide = true;
        // The following is used to sequence dumped image filenames if running in multi-sheet image-dumping mode.
        private int m_SheetSequenceNum = 0;
        private SheetQueue m_queue = new SheetQueue();
        private SheetQueue m_queueRescanFront = new SheetQueue();
        private SheetQueue m_queueRescanBack = new SheetQueue();

        // Serialize acquire/release requests.
        private readonly object m_McVrsServerMutexAcqLock = new object();

        /// <summary>
        /// Gets the output <see cref="SheetQueue">queue</see>.
        /// </summary>
        /// <returns>Output queue.</returns>
        public SheetQueue GetQueue()
        {
            return m_queue;
        }

        // Acquire the server mutex.
        public void AcquireMutex()
        {
            lock (m_McVrsServerMutexAcqLock)
            {
                m_McVrsServerMutex.WaitOne();
                m_McVrsServerMutexAcqCnt++;
            }
        }

        // Release the server mutex.
        public void ReleaseMutex()
        {
            lock (m_McVrsServerMutexAcqLock)
            {
                // In multicore configurations there may be up to four outstanding acquires,
                // one for each Open(). Also, there may be up to an additional four outstanding
                // acquires due to the acquire (and release) right-after-SignalAndWait performed
                // in McVrsServerMutexMgr. In other words, in the theoretical maximum worst case
                // we could have up to eight outstanding acquires. Therefore, be certain to release
                // mutex as many times as it was acquired by this process before returning.
                // Although, for multicore, there should normally just be at most one outstanding
                // acquire at any time or four in the half-open state throughout the whole
                // acquire/release process.
                while (m_McVrsServerMutexAcqCnt > 0)
                {
                    m_McVrsServerMutex.ReleaseMutex();
                    m_McVrsServerMutexAcqCnt--;
                }
            }
        }

        private void McVrsServerMutexMgr()
        {
            try
            {
                while (Program.g_PipeManager.Listen)
                {
                    m_McVrsServerMutexEvent.WaitOne();
                    if (m_SignalMcVrsServerMutex >= 1)
                    {
                        AcquireMutex();
                        ReleaseMutex();
                    }
                    else
                    {
                        AcquireMutex();
                    }

                    m_McVrsServerMutexEvent.Reset();
                    MutexMgrDone.Set();
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(@"McVrsServer.McVrsServerMutexMgr(): " + ex.Message);
            }

        }

        #region IVrsIPHndlr Members
        // Toolkit pipeline
        private InputSequence m_processor;
        // The last sheet in a sequence of sheets that will be output in a Resend operation.
        SheetQueueItem m_completeFrontSheet;
        /// <summary>
        /// Initialize pertinent image processing resources.
        /// </summary>
        /// <param name="multiCoreMode"><see cref="MultiCoreMode">Multicore mode</see> to open image processing resources with.</param>
        /// <returns>Open result code. A return value of zero indicates that the method call succeeded; a non-zero value indicates failure.</returns>
        public int Open(int multiCoreMode)
        {
            try
            {
                m_MultiCoreMode = (MultiCoreMode)multiCoreMode;
                m_SheetSequenceNum = 0;

                ToolkitManager.InitializeToolkit();
                ToolkitManager.CurrentControl = null;
                ToolkitManager.MessageBoxShowMethod = MessageBox.Show;
                ToolkitManager.CallerId = "VRSProScan";
                _apcfg.load();

                VRS VRS = VRS.Instance;
                var vrs = new VrsServerComponent(VRS);

                var binarizer = new AutoProfileBinarizerComponent(VRS);

                var classifier = new AutoProfileClassifierComponent(VRS);

                // batch processing
                InputSequence sequence = new BatchEndProcessor(this);

                m_processor = new InputSequence(
                    new Component[] {
                          new Pipe(1) // adapter to handle input from VRS
                        , binarizer
                        , classifier
                        , vrs
                        , new Pipe(1) // adapter to handle output from VRS
                        , sequence }
                );

                // start image processing toolkit and receive input queue
                m_processor.Start();

                // Get mutex and set flags for multicore only
                if (m_MultiCoreMode >= MultiCoreMode.MjpegSharedQueue)
                {
                    m_McVrsServerMutex = Mutex.OpenExisting(McVrsServerMutexName);
                    m_McVrsServerMutexEvent = new EventWaitHandle(false, EventResetMode.AutoReset);
                    m_MutexThread = new Thread(McVrsServerMutexMgr);
                    m_MutexThread.IsBackground = true;
                    m_MutexThread.Name = "McVrsServer Mutex Mgr Thread";
                    m_MutexThread.Start();
                    m_SignalMcVrsServerMutex = 0;
                    EventWaitHandle.SignalAndWait(m_McVrsServerMutexEvent, MutexMgrDone);
                }
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                Console.WriteLine("Mutex does not exist.");
                return -1;
            }
            catch (UnauthorizedAccessException ex)
            {
                Console.WriteLine("Unauthorized access: {0}", ex.Message);
                return -1;
            }
            catch (KBaseException ex)
            {
                MessageBox.Show(@"McVrsServer.Open(): " + ex.Message);
                return ex.Code;
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"McVrsServer.Open(): " + ex.Message);
                return -1;
            }

            return 0;
        }

        private Dictionary<String, String> ParseVrsCmdSettings(string vrsCmdSettings)
        {
            var dict = new Dictionary<String, String>();
            if (vrsCmdSettings.Length > 0)
            {
                // a comma between settings, | between key and value
                var values = vrsCmdSettings.Split(',');
                foreach (var item in values)                             // traverse values
                {
                    var keyvalue = item.Split('|');                      // item consists of key|value
                    dict.Add(keyvalue[0], keyvalue[1]);                  // store key/value pair
                }
            }
            return dict;
        }

        /// <summary>
        /// Process an image half. This method stages a input image/sheet in to an image processing queue, parses and applies Galtarix VRS command configurations from string to data structure for image processing, and begins image processing with the supplied image and configurations.
        /// </summary>
        /// <param name="duplex">Flag to indicate whether image half is from duplex scanner. Equals true if from duplex scanner, false if from simplex scanner.</param>
        /// <param name="vrsCmdSettings"><see cref="VrsCmdSettings">Galtarix VRS command settings</see> to use for the image processing invoked in this method.</param>
        /// <param name="imageFilename">Input image file name.</param>
        /// <param name="front">Flag to indicate whether image half to be processed is the front side (true) or back side (false) of an image.</param>
        /// <param name="dso">Dynamic size option for image page size calculation.</param>
        /// <param name="dualsides">Flag to indicate whether DualSides processing is enabled (true) or not (false).</param>
        /// <returns>ProcessImage result code. A return value of zero indicates that the method call succeeded; a non-zero value indicates failure.</returns>
        public int ProcessImage(bool duplex, string vrsCmdSettings, string imageFilename, bool front, int dso, bool dualsides)
        {
            try
            {
                // Create page
                Page page = new Page(new Image(imageFilename), Page.ImageType.FlatSheet);

                Sheet sheet;
                if (dualsides)
                {
                    // Create sheet out of page
                    if (front) // front image (first half stage) processing
                    {
                        sheet = new Sheet(page);
                        m_Sheet = sheet; // save sheet for back to use later in back image
                        sheet.Front = page; // add page as Front page to sheet
                    }
                    else // back image (second half stage) processing
                    {
                        sheet = m_Sheet;
                        sheet.Back = page; // add back-side page to Sheet
                    }
                }
                else
                {
                    // Create sheet out of page
                    sheet = new Sheet(page);
                }

                // Image received, add a SheetQueueItem to track image processing progress
                if (!dualsides || !duplex || (dualsides && !front))
                {
                    var sqi = new SheetQueueItem(sheet);
                    lock (m_queue)
                    {
                        // Track list of sheets for use later in GetImageAndResults
                        if (!duplex)
                            sqi.Side = SheetQueueItem.FrontBackState.SimplexFront;
                        else if (dualsides)
                            sqi.Side = SheetQueueItem.FrontBackState.DuplexBoth;
                        else if (front)
                            sqi.Side = SheetQueueItem.FrontBackState.DuplexFront;
                        else
                            sqi.Side = SheetQueueItem.FrontBackState.DuplexBack;
                        m_queue.Enqueue(sqi);

                        FrontSide = !FrontSide;
                    }
                }

                Dictionary<String, String> vrsAttr = ParseVrsCmdSettings(vrsCmdSettings);

                page.VrsCmdSettings = new VrsCmdSettings();

                IsHVRSScanner = vrsAttr["DorvolinSCSIScanner"] == "1";
                IsSVRSScanner = !IsHVRSScanner;
                IsCGARescanSupported = vrsAttr["HvrsActiveOperatingMode"] == "1";

                // Set VRS command settings, as received from Batch Class command settings preferences

                // HVRS scanner attributes
                if (IsHVRSScanner)
                {
                    page.VrsCmdSettings.DorvolinSCSIScanner = Convert.ToInt32(vrsAttr["DorvolinSCSIScanner"]);
                    page.VrsCmdSettings.DorvolinScsiImageID = Convert.ToInt32(vrsAttr["DorvolinScsiImageID"]);
                    if (vrsAttr.ContainsKey("MultiCoreHVRSScanResult"))
                        page.VrsCmdSettings.HvrsResults = vrsAttr["MultiCoreHVRSScanResult"];
                    if (vrsAttr.ContainsKey("DorvolinScsiMultiBitImageRequired"))
                        page.VrsCmdSettings.DorvolinScsiMultiBitImageRequired = Convert.ToInt32(vrsAttr["DorvolinScsiMultiBitImageRequired"]);
                }
                // Blank page detection
                page.VrsCmdSettings.BlnkPgDetection = Convert.ToInt32(vrsAttr["BlnkPgDetectOnly"]);
                page.VrsCmdSettings.BlnkPgDeletion = Convert.ToInt32(vrsAttr["BlnkPgDeletion"]);
                // Merge sides of document
                page.VrsCmdSettings.MergeSides = Convert.ToInt32(vrsAttr["MergeSides"]);
                page.VrsCmdSettings.MergeMaxSize = Convert.ToInt32(vrsAttr["MergeMaxSize"]);
                // Image halftone suppression
                page.VrsCmdSettings.Halftone = Convert.ToInt32(vrsAttr["Halftone"]);
                page.VrsCmdSettings.HalftoneDensity = Convert.ToInt32(vrsAttr["HalftoneDensity"]);
                // Check health of image
                page.VrsCmdSettings.CHealthEnable = Convert.ToInt32(vrsAttr["CHealthEnable"]);
                // Delete current image
                page.VrsCmdSettings.DeleteThisImage = Convert.ToInt32(vrsAttr["DeleteThisImage"]);
                // End Page on multi-sheet detect
                page.VrsCmdSettings.DorvolinSCSIVLDEnable = Convert.ToInt32(vrsAttr["DorvolinSCSIVLDEnable"]);
                // Enable/disable bitonal overhead detection
                page.VrsCmdSettings.BOORTrapEnable = Convert.ToInt32(vrsAttr["BOORTrapEnable"]);
                // Set minimum confidence threshold for bitonal VRS overhead error
                page.VrsCmdSettings.BOORTrapThreshold = Convert.ToInt32(vrsAttr["BOORTrapThreshold"]);
                // Enable/disable color overhead threshold
                page.VrsCmdSettings.COORTrapEnable = Convert.ToInt32(vrsAttr["COORTrapEnable"]);
                // Set minimum confidence threshold for color VRS overhead error
                page.VrsCmdSettings.COORTrapThreshold = Convert.ToInt32(vrsAttr["COORTrapThreshold"]);
                // Enable/disable color classification confidence trap
                page.VrsCmdSettings.ColorConfTrapEnable = Convert.ToInt32(vrsAttr["ColorConfTrapEnable"]);
                // Set minimum confidence threshold for color classification error
                page.VrsCmdSettings.ColorConfTrapThreshold = Convert.ToInt32(vrsAttr["ColorConfTrapThreshold"]);
                // Enable autoprofiling
                page.VrsCmdSettings.AutoProfileEnable = Convert.ToInt32(vrsAttr["AutoProfileEnable"]);
                // Set the minimum autoprofiling confidence threshold
                page.VrsCmdSettings.AutoProfileConfidenceThreshold = Convert.ToInt32(vrsAttr["AutoProfileConfidenceThreshold"]);
                if (Logging)
                    LogClassifierThreshold(page.VrsCmdSettings.AutoProfileConfidenceThreshold.Value);

                // Color mode
                page.VrsCmdSettings.ColorMode = Convert.ToInt32(vrsAttr["ColorMode"]);
                // Set if to return the Raw image without any color processing performed.
                page.VrsCmdSettings.RawColor = Convert.ToInt32(vrsAttr["RawColor"]);
                // Set if to return a selected image color mode independent of the current color image processing operation
                page.VrsCmdSettings.UserColorMode = Convert.ToInt32(vrsAttr["UserColorMode"]);
                // Require that each color image be classified by color or grayscale
                page.VrsCmdSettings.AnalyzeColor = Convert.ToInt32(vrsAttr["AnalyzeColor"]);
                // Printing of a time stamp and user-defined string on the document image.
                page.VrsCmdSettings.AnnotateEnable = Convert.ToInt32(vrsAttr["AnnotateEnable"]);
                page.VrsCmdSettings.AnnotationLeftOffset = Convert.ToInt32(vrsAttr["AnnotationLeftOffset"]);
                page.VrsCmdSettings.AnnotationOffsetUnits = Convert.ToInt32(vrsAttr["AnnotationOffsetUnits"]);
                page.VrsCmdSettings.AnnotationRotation = Convert.ToInt32(vrsAttr["AnnotationRotation"]);
                if (vrsAttr.ContainsKey("AnnotationString"))
                    page.VrsCmdSettings.AnnotationString = vrsAttr["AnnotationString"];
                if (vrsAttr.ContainsKey("NoVRSProcessing"))
                    page.VrsCmdSettings.NoVRSProcessing = Convert.ToInt32(vrsAttr["NoVRSProcessing"]);
                if (vrsAttr.ContainsKey("ImageAddressString"))
                    page.VrsCmdSettings.ImageAddressString = vrsAttr["ImageAddressString"];
                if(vrsAttr.ContainsKey("IsScannerEBCPermitted"))
                    page.VrsCmdSettings.IsScannerEBCPermitted = Convert.ToInt32(vrsAttr["IsScannerEBCPermitted"]);
                
                page.VrsCmdSettings.AnnotationTopOffset = Convert.ToInt32(vrsAttr["AnnotationTopOffset"]);
                // Adjusting for light/dark background.
                page.VrsCmdSettings.AutoBrightness = Convert.ToInt32(vrsAttr["AutoBrightness"]);
                // Removing borders, punched hole, streaks, and other backgrounds from document images.
                page.VrsCmdSettings.AutoCrop = Convert.ToInt32(vrsAttr["AutoCrop"]);
                // Straightening of a tilted document.
                page.VrsCmdSettings.AutoDeskew = Convert.ToInt32(vrsAttr["AutoDeskew"]);
                page.VrsCmdSettings.DeskewEdges = Convert.ToInt32(vrsAttr["DeskewEdgesEnable"]);
                page.VrsCmdSettings.DeskewContent = Convert.ToInt32(vrsAttr["DeskewContentEnable"]);
                // Rotation of a document into an upright position.
                page.VrsCmdSettings.AutoOrientation = Convert.ToInt32(vrsAttr["AutoOrientation"]);
                // Adjust for washed out/overdark faint print.
                page.VrsCmdSettings.AutoContrast = Convert.ToInt32(vrsAttr["AutoContrast"]);
                // bar code stuff
                page.VrsCmdSettings.BarEnable = Convert.ToInt32(vrsAttr["BarEnable"]) > 0 ? 1 : 0;
                if (page.VrsCmdSettings.BarEnable != 0)
                {
                    page.VrsCmdSettings.BarAlg = Convert.ToInt32(vrsAttr["BarAlg"]);
                    page.VrsCmdSettings.BarHeight = Convert.ToInt32(vrsAttr["BarHeight"]);
                    page.VrsCmdSettings.BarLength = Convert.ToInt32(vrsAttr["BarLength"]);
                    page.VrsCmdSettings.BarMaxPerLine = Convert.ToInt32(vrsAttr["BarMaxPerLine"]);
                    page.VrsCmdSettings.BarMaxPerPage = Convert.ToInt32(vrsAttr["BarMaxPerPage"]);
                    page.VrsCmdSettings.BarQualifiers = Convert.ToInt32(vrsAttr["BarQualifiers"]);
                    page.VrsCmdSettings.BarSearchDirection = Convert.ToInt32(vrsAttr["BarSearchDirection"]);
                    page.VrsCmdSettings.BarType = Convert.ToInt32(vrsAttr["BarType"]);
                    page.VrsCmdSettings.BarWidth = Convert.ToInt32(vrsAttr["BarWidth"]);
                    page.VrsCmdSettings.BarTextBase64 = Convert.ToInt32(vrsAttr["BarTextBase64"]) > 0 ? 1 : 0;
                } // end bar code stuff
                page.VrsCmdSettings.BGSmoothing = Convert.ToInt32(vrsAttr["BGSmoothing"]);
                page.VrsCmdSettings.BGSmoothingAggr = Convert.ToInt32(vrsAttr["BGSmoothingAggr"]);
                page.VrsCmdSettings.BGSmoothingColor = Convert.ToInt32(vrsAttr["BGSmoothingColor"]);
                if (IsHVRSScanner && vrsAttr.ContainsKey("BGSnapToWhite"))
                    page.VrsCmdSettings.BGSnapToWhite = Convert.ToInt32(vrsAttr["BGSnapToWhite"]);
                page.VrsCmdSettings.BlackBG = Convert.ToInt32(vrsAttr["BlackBG"]);
                page.VrsCmdSettings.WhiteBGThreshold = Convert.ToInt32(vrsAttr["WhiteBGThreshold"]);
                page.VrsCmdSettings.BlnkPgCtntSensitivity = Convert.ToInt32(vrsAttr["BlnkPgCtntSensitivity"]);
                page.VrsCmdSettings.BlnkPgDeletion = Convert.ToInt32(vrsAttr["BlnkPgDeletion"]);
                page.VrsCmdSettings.BWBrightness = Convert.ToInt32(vrsAttr["BWBrightness"]);
                page.VrsCmdSettings.BWContrast = Convert.ToInt32(vrsAttr["BWContrast"]);
                page.VrsCmdSettings.ColorBrightness = Convert.ToInt32(vrsAttr["ColorBrightness"]);
                page.VrsCmdSettings.ColorContrast = Convert.ToInt32(vrsAttr["ColorContrast"]);
                page.VrsCmdSettings.ColorDetect = Convert.ToInt32(vrsAttr["ColorDetect"]);
                page.VrsCmdSettings.ColorSmallObject = Convert.ToInt32(vrsAttr["ColorSmallObject"]);
                page.VrsCmdSettings.ColorContentAggr = Convert.ToInt32(vrsAttr["ColorContentAggr"]);
                page.VrsCmdSettings.ColorSmallObjectAggr = Convert.ToInt32(vrsAttr["ColorSmallObjectAggr"]);
                if (IsSVRSScanner)
                    page.VrsCmdSettings.ColorDetectColorChoice = Convert.ToInt32(vrsAttr["ColorDetectColorChoice"]);
                page.VrsCmdSettings.ColorGamma = Convert.ToInt32(vrsAttr["ColorGamma"]);
                page.VrsCmdSettings.DespeckleEnable = Convert.ToInt32(vrsAttr["DespeckleEnable"]);
                page.VrsCmdSettings.EdgeAggr = Convert.ToInt32(vrsAttr["EdgeAggr"]);
                page.VrsCmdSettings.EdgeCleanup = Convert.ToInt32(vrsAttr["EdgeCleanup"]);
                page.VrsCmdSettings.FillHoles = Convert.ToInt32(vrsAttr["FillHoles"]);
                page.VrsCmdSettings.EdgeFill = Convert.ToInt32(vrsAttr["EdgeFill"]);
                page.VrsCmdSettings.DespeckleEnable = Convert.ToInt32(vrsAttr["DespeckleEnable"]);
                page.VrsCmdSettings.DespeckleHeight = Convert.ToInt32(vrsAttr["DespeckleHeight"]);
                page.VrsCmdSettings.DespeckleWidth = Convert.ToInt32(vrsAttr["DespeckleWidth"]);
                page.VrsCmdSettings.FilterAlg = Convert.ToInt32(vrsAttr["FilterAlg"]);
                page.VrsCmdSettings.GrayBrightness = Convert.ToInt32(vrsAttr["GrayBrightness"]);
                page.VrsCmdSettings.GrayContrast = Convert.ToInt32(vrsAttr["GrayContrast"]);
                page.VrsCmdSettings.GrayGamma = Convert.ToInt32(vrsAttr["GrayGamma"]);
                page.VrsCmdSettings.IgnoreBackgroundColor = Convert.ToInt32(vrsAttr["IgnoreBackgroundColor"]);
                page.VrsCmdSettings.IgnoreHoles = Convert.ToInt32(vrsAttr["IgnoreHoles"]);
                page.VrsCmdSettings.IgnorePictures = Convert.ToInt32(vrsAttr["IgnorePictures"]);
                page.VrsCmdSettings.PatchEnable = Convert.ToInt32(vrsAttr["PatchEnable"]);
                page.VrsCmdSettings.PatchSearchDirection = Convert.ToInt32(vrsAttr["PatchSearchDirection"]);
                page.VrsCmdSettings.ContrastSensitivity = Convert.ToInt32(vrsAttr["ContrastSensitivity"]);
                page.VrsCmdSettings.IntelligentCleanup = Convert.ToInt32(vrsAttr["IntelligentCleanup"]);
                page.VrsCmdSettings.NoiseSensitivity = Convert.ToInt32(vrsAttr["NoiseSensitivity"]);
                page.VrsCmdSettings.MultiFeedTrapModeCap = Convert.ToInt32(vrsAttr["MultiFeedTrapModeCap"]);

                // Older AcquisitionServer versions (pre 5.0) don't have this info in command settings payload for Vrs
                if (vrsAttr.ContainsKey("MultiFeedTrap"))
                    page.VrsCmdSettings.MultiFeedTrap = Convert.ToInt32(vrsAttr["MultiFeedTrap"]);
                // Allow for multicore operation of SVRS scanner
                page.VrsCmdSettings.I600Multicore = Convert.ToInt32(vrsAttr["I600Multicore"]);
                // Enable/Disable HVRS SCSI error recovery feature
                page.VrsCmdSettings.DorvolinScsiErrRecEnable = Convert.ToInt32(vrsAttr["DorvolinScsiErrRecEnable"]);
                // Set starting number of page index to be printed
                page.VrsCmdSettings.AnnotationPageIndexStartValue = Convert.ToInt32(vrsAttr["AnnotationPageIndexStartValue"]);
                // Picking/Printing
                if (vrsAttr.ContainsKey("PickingEnableF") || vrsAttr.ContainsKey("PickingEnableB")) // Picking operability settings
                {
                    page.VrsCmdSettings.PickingEnableF = Convert.ToInt32(vrsAttr["PickingEnableF"]);
                    page.VrsCmdSettings.PickingTopF = Convert.ToInt32(vrsAttr["PickingTopF"]);
                    page.VrsCmdSettings.PickingLeftF = Convert.ToInt32(vrsAttr["PickingLeftF"]);
                    page.VrsCmdSettings.PickingWidthF = Convert.ToInt32(vrsAttr["PickingWidthF"]);
                    page.VrsCmdSettings.PickingHeightF = Convert.ToInt32(vrsAttr["PickingHeightF"]);
                    page.VrsCmdSettings.PickingUnitF = Convert.ToInt32(vrsAttr["PickingUnitF"]);
                    page.VrsCmdSettings.PickingEnableB = Convert.ToInt32(vrsAttr["PickingEnableB"]);
                    page.VrsCmdSettings.PickingTopB = Convert.ToInt32(vrsAttr["PickingTopB"]);
                    page.VrsCmdSettings.PickingLeftB = Convert.ToInt32(vrsAttr["PickingLeftB"]);
                    page.VrsCmdSettings.PickingWidthB = Convert.ToInt32(vrsAttr["PickingWidthB"]);
                    page.VrsCmdSettings.PickingHeightB = Convert.ToInt32(vrsAttr["PickingHeightB"]);
                    page.VrsCmdSettings.PickingUnitB = Convert.ToInt32(vrsAttr["PickingUnitB"]);
                    page.VrsCmdSettings.PickingDPISetting = Convert.ToInt32(vrsAttr["PickingDPISetting"]);
                } // end Picking/Printing settings
                // Desired resolution
                page.VrsCmdSettings.DDPIH = Convert.ToInt32(vrsAttr["DDPIH"]);
                page.VrsCmdSettings.DDPIV = Convert.ToInt32(vrsAttr["DDPIV"]);
                // Scanner name is optional in the settings payload
                if (vrsAttr.ContainsKey("ScannerName"))
                {
                    byte[] b = System.Convert.FromBase64String(vrsAttr["ScannerName"]);
                    page.VrsCmdSettings.ScannerName = System.Text.Encoding.ASCII.GetString(b);
                }
                // Classification image source dump configuration
                page.VrsCmdSettings.CDumpImgDumpSrcImages = Convert.ToInt32(vrsAttr["CDumpImgDumpSrcImages"]);
                if (vrsAttr.ContainsKey("CDumpImgDumpedImgPath"))
                    page.VrsCmdSettings.CDumpImgDumpedImgPath = vrsAttr["CDumpImgDumpedImgPath"];
                // Current classification image sequence number - internal to McVrsServer, not configurable from Batch Class
                page.VrsCmdSettings.CDumpImgDumpedImgSequence = m_SheetSequenceNum;

                // In dual-sided mode, both the front and back pages go with the same Sheet portion of a SheetQueueItem in the queue.
                // Because of this, we avoid multiple incrementing of sequence number
                // by doing so only for the back page of a dual-sided mode Sheet.
                if (!dualsides || !duplex || (dualsides && !front))
                    m_SheetSequenceNum++;

                // Scanner model is optional in the settings payload
                if (vrsAttr.ContainsKey("ScannerModel"))
                {
                    byte[] c = System.Convert.FromBase64String(vrsAttr["ScannerModel"]);
                    page.VrsCmdSettings.ScannerModel = System.Text.Encoding.ASCII.GetString(c);
                }

                // Set image output filename
                page.OutputImage = new Image();
                var fInfo = new FileInfo(imageFilename);
                page.OutputImage.Filename = fInfo.FullName.Replace("McVrsIPHndlr", @"McVrsIPHndlr\Out");

              // Set recognition (classifier) output filename
              if (String.IsNullOrEmpty(RecognitionTempFolder))
              {
                RecognitionTempFolder = Path.Combine(fInfo.DirectoryName, "rtf");
                if (!Directory.Exists(RecognitionTempFolder))
                  Directory.CreateDirectory(RecognitionTempFolder);
              }
              page.ClassifierImage = new Image();
              page.ClassifierImage.Filename = Path.Combine(RecognitionTempFolder, fInfo.Name.Replace(".jpg", ".tif"));

              // Force AutoProfiling if it is enabled
              if (1 == page.VrsCmdSettings.AutoProfileEnable)
                  page.AutoProfileStateOf = Page.AutoProfileState.ForceAutoProfile;

                // In dual-sided mode, both the front and back pages go with the same Sheet portion of a SheetQueueItem in the queue.
                // Because of this, we avoid double-putting the sheet into the input queue by
                // doing so only for the back page of a dual-sided mode Sheet.
                if (!dualsides || !duplex || (dualsides && !front))
                {
                    // Send entire sheet into queue if it's the back half of a dual-sided sheet, or if it's the only page in the Sheet
                    m_processor.Input.Put(sheet);

                    // DSO is used if page size option is Dynamic
                    sheet._original_DSO = (DSO)dso;
                    sheet._DSO = (DSO)dso;
                }
            }
            catch (KBaseException ex)
            {
              return ex.Code;
            }
            catch (Exception)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        ///   Append an error to the image processing queue.
        /// </summary>
        /// <param name="error">General error code that was received from MVD during the acquisition.</param>
        /// <returns>ProcessError result code. A return value of zero indicates that the method call succeeded; a non-zero value indicates failure.</returns>
        public int ProcessError(int error)
        {
            try
            {
                var sqi = new SheetQueueItem(error);
                lock (m_queue)
                {
                    m_queue.Enqueue(sqi);
                    if (MultiCoreMode >= MultiCoreMode.MjpegSharedQueue && m_queue.Count == 1)
                    {
                        m_SignalMcVrsServerMutex = 1;
                        EventWaitHandle.SignalAndWait(m_McVrsServerMutexEvent, MutexMgrDone);
                    }
                }
            }
            catch (KBaseException ex)
            {
                return ex.Code;
            }
            catch (Exception)
            {
                return -1;
            }

            return 0;
        }

        private void ExtractXMLResultsBySide(string XMLResults, out string PerSideXMLResults, int side)
        {
            PerSideXMLResults = null;
            string pageStartTag = "<page ";
            string pageEndTag = "</page>";
            // Everything after the last page element is kept as the tail of the document
            int tailStart = XMLResults.LastIndexOf(pageEndTag) + pageEndTag.Length;
            int pageStart = 0;
            int searchFrom = 0;

            // Locate the page element of the requested side, keeping the header before the first page
            for (int pageNumber = 1; pageNumber <= side; pageNumber++)
            {
                pageStart = XMLResults.IndexOf(pageStartTag, searchFrom);
                if (pageStart < 0)
                    throw new Kerr(Kerr.Codes.KER_BADPARAM);
                searchFrom = pageStart + 1;
                if (pageNumber == 1)
                    PerSideXMLResults += XMLResults.Substring(0, pageStart);
            }

            int pageEnd = XMLResults.IndexOf(pageEndTag, searchFrom);
            if (pageEnd < 0)
                throw new Kerr(Kerr.Codes.KER_BADPARAM);
            int pageLength = pageEnd - pageStart + pageEndTag.Length;
            PerSideXMLResults += XMLResults.Substring(pageStart, pageLength);
            PerSideXMLResults += XMLResults.Substring(tailStart);
        }

        public static byte[] StrToByteArrayANSI(string str)
        {
            return System.Text.Encoding.Default.GetBytes(str);
        }

        /// <summary>
        /// Return the output image from the ouput image processing queue, if any, along with the associated Galtarix VRS image processing results from processing.
        /// </summary>
        /// <param name="duplex">Flag to indicate whether image half is from duplex scanner. Equals true if from duplex scanner, false if from simplex scanner.</param>
        /// <param name="inputFrontFilename">Input front-side image file name.</param>
        /// <param name="inputBackFilename">Input back-side image file name.</param>
        /// <param name="outputFrontFilename">Output front-side image file name.</param>
        /// <param name="outputBackFilename">Output back-side image file name.</param>
        /// <param name="classifierFrontFilename">Input classification front-side image file name. Could differ from inputFrontImageName if AutoProfiling enabled.</param>
        /// <param name="classifierBackFilename">Input classification back-side image file name. Could differ from inputBackImageName if AutoProfiling enabled.</param>
        /// <param name="classifierFrontScore">AutoProfiling results from front-side image classification.</param>
        /// <param name="classifierBackScore">AutoProfiling results from back-side image classification.</param>
        /// <param name="classifierFrontClass">AutoProfiling profile name result from front-side image classification.</param>
        /// <param name="classifierBackClass">AutoProfiling profile name result from back-side image classification.</param>
        /// <param name="resultsFront">Front-side Galtarix VRS results for image processed in this method.</param>
        /// <param name="resultsBack">Back-side Galtarix VRS results for image processed in this method.</param>
        /// <param name="resultCode">GetImage result code. A return value of zero indicates that the method call succeeded; a non-zero value indicates failure.</param>
        /// <returns>GetImage result code. A return value of zero indicates that the method call succeeded; a non-zero value indicates failure.</returns>
        public int GetImageAndResults(bool duplex,
            out string inputFrontFilename, out string inputBackFilename,
            out string outputFrontFilename, out string outputBackFilename,
            out string classifierFrontFilename, out string classifierBackFilename,
            out string classifierFrontScore, out string classifierBackScore,
            out string classifierFrontClass, out string classifierBackClass,
            out string resultsFront, out string resultsBack,
            out int resultCode)
        {
            resultCode = 0;

            inputFrontFilename = outputFrontFilename = null;
            inputBackFilename = outputBackFilename = null;
            classifierFrontFilename = classifierBackFilename = null;
            classifierFrontScore = null;
            classifierBackScore = null;
            classifierFrontClass = null;
            classifierBackClass = null;
            resultsFront = null;
            resultsBack = null;
            Kerr err;
            bool resendAfterGettingFirstHalf = false;
            SheetQueueItem sqi = null; // sheet queue item (sheet with details like processing result)
            bool SingleOutputDSMode = false;

            try
            {
                do
                {
                    err = new Kerr(Kerr.Codes.SUCCESS);

                    if (sqi != null && sqi.Side != SheetQueueItem.FrontBackState.DuplexBoth)
                        sqi = null;
                    // Peek at relevant output queue if it contains anything, otherwise return resultCode for KER_BADPARAM
                        if (sqi == null)
                        {
                            lock (m_queue) // We need some sync so as to have only one reader/getter
                            {
                                if (m_queue.Count > 0)
                                {
                                    sqi = m_queue.Peek();
                                    SingleOutputDSMode = (sqi.Side == SheetQueueItem.FrontBackState.DuplexBoth);
                                }
                                else
                                {
                                    resultCode = -155;
                                    return err.Code;
                                }
                            }
                        }

                    if (sqi.LastSourceError != 0)
                    {
                        lock (m_queue)
                        {
                            var probj = m_queue.Dequeue();
                            resultCode = probj.LastSourceError;
                        }
                    }
                    else if (duplex)
                    {
                        // In Duplex mode, check for completion of front side
                        if (m_completeFrontSheet == null) // if it's null, no completed front half is held yet
                        {
                            if (sqi.IsProcessingComplete)
                            {
                                lock (m_queue)
                                {
                                    m_completeFrontSheet = m_queue.Dequeue(); // hold the completed front half
                                }
                                if (resendAfterGettingFirstHalf)
                                    resultCode = -155;
                                else
                                    resendAfterGettingFirstHalf = true;
                            }
                            else
                            {
                                resultCode = -155;
                            }
                        }
                        // And check for the completed back half
                        else if (sqi.IsProcessingComplete)
                        {
                            SheetQueueItem sqiOuter;
                            if (SingleOutputDSMode)
                                sqiOuter = m_completeFrontSheet;
                            else
                            {
                                lock (m_queue) sqiOuter = m_queue.Dequeue();
                            }
                            inputFrontFilename = m_completeFrontSheet.Sheet.Front.MasterImage.Filename;
                            outputFrontFilename = m_completeFrontSheet.Sheet.Front.OutputImage.Filename;
                            classifierFrontFilename = m_completeFrontSheet.Sheet.Front.ClassifierImage.Filename;
                            classifierFrontScore = m_completeFrontSheet.Sheet.Front.ClassifierScore.ToString();
                            classifierFrontClass = m_completeFrontSheet.Sheet.Front.ClassifierClassName;
                            LogClassifierResult(Side.Front,classifierFrontScore,classifierFrontClass,inputFrontFilename);
                            if (!String.IsNullOrEmpty(classifierFrontClass)) {
                                byte[] utf8Bytes = StrToByteArrayANSI(classifierFrontClass);
                                classifierFrontClass = System.Convert.ToBase64String(utf8Bytes);
                            }

                            // Extract the relevant XML, first half is by default the front sheet side
                            if (SingleOutputDSMode)
                              ExtractXMLResultsBySide(m_completeFrontSheet.Sheet.Front.VrsResults.ResultsXML, out resultsFront, 1);
                            else
                              resultsFront = m_completeFrontSheet.Sheet.Front.VrsResults.ResultsXML;

                            if (IsHVRSScanner && IsCGARescanSupported) {
                                string xmlImageID = Convert.ToString(m_completeFrontSheet.Sheet.Front.VrsCmdSettings.DorvolinScsiImageID);
                                AddElementtoXMLResults(ref resultsFront, "DorvolinScsiCurrentImageID", xmlImageID, 1);
                            }

                            // BACK -----------------------
                            Page rpage = (SingleOutputDSMode) ? sqiOuter.Sheet.Back : sqiOuter.Sheet.Front;
                            inputBackFilename = rpage.MasterImage.Filename;
                            outputBackFilename = rpage.OutputImage.Filename;
                            classifierBackFilename = rpage.ClassifierImage.Filename;
                            classifierBackScore = rpage.ClassifierScore.ToString();
                            classifierBackClass = rpage.ClassifierClassName;
                            LogClassifierResult(Side.Back,classifierBackScore,classifierBackClass,inputBackFilename);
                            if (!String.IsNullOrEmpty(classifierBackClass)) {
                                byte[] utf8Bytes = StrToByteArrayANSI(classifierBackClass);
                                classifierBackClass = System.Convert.ToBase64String(utf8Bytes);
                            }

                            // Extract the relevant XML, second half is by default the back sheet side
                            if (SingleOutputDSMode)
                              ExtractXMLResultsBySide(rpage.VrsResults.ResultsXML, out resultsBack, 2);
                            else
                              resultsBack = rpage.VrsResults.ResultsXML;

                            if (IsHVRSScanner && IsCGARescanSupported) {
                                string xmlImageID = Convert.ToString(rpage.VrsCmdSettings.DorvolinScsiImageID);
                                AddElementtoXMLResults(ref resultsBack, "DorvolinScsiCurrentImageID", xmlImageID, 2);
                            }
                            resultCode = 0;
                            resendAfterGettingFirstHalf = false;
                            m_completeFrontSheet = null;
                        }
                        else
                        {
                            resultCode = -155;
                        }
                    }
                    // Simplex (just dequeue)
                    else
                    {
                        if (sqi.IsProcessingComplete)
                        {
                            SheetQueueItem sqi2;
                            lock (m_queue) sqi2 = m_queue.Dequeue();

                            inputFrontFilename = sqi2.Sheet.Front.MasterImage.Filename;
                            outputFrontFilename = sqi2.Sheet.Front.OutputImage.Filename;
                            classifierFrontFilename = sqi2.Sheet.Front.ClassifierImage.Filename;
                            classifierFrontScore = sqi2.Sheet.Front.ClassifierScore.ToString();
                            classifierFrontClass = sqi2.Sheet.Front.ClassifierClassName;
                            LogClassifierResult(Side.Front,classifierFrontScore,classifierFrontClass,inputFrontFilename);
                            if (!String.IsNullOrEmpty(classifierFrontClass)) {
                                byte[] utf8Bytes = StrToByteArrayANSI(classifierFrontClass);
                                classifierFrontClass = System.Convert.ToBase64String(utf8Bytes);
                            }

                            resultsFront = sqi2.Sheet.Front.VrsResults.ResultsXML;
                            if (IsHVRSScanner && IsCGARescanSupported) {
                                string xmlImageID = Convert.ToString(sqi2.Sheet.Front.VrsCmdSettings.DorvolinScsiImageID);
                                AddElementtoXMLResults(ref resultsFront, "DorvolinScsiCurrentImageID", xmlImageID, 1);
                            }
                            resultCode = 0;
                        }
                        else
                        {
                            resultCode = -155;
                        }
                    }

                } while (resendAfterGettingFirstHalf && resultCode == 0);

            lock (m_queue)
            {
                if (MultiCoreMode >= MultiCoreMode.MjpegSharedQueue)
                {
                    if (m_queue.Count == 0)
                    {
                        m_SignalMcVrsServerMutex = 0;
                        EventWaitHandle.SignalAndWait(m_McVrsServerMutexEvent, MutexMgrDone);
                    }
                    else
                    {
                        sqi = null;
                        sqi = m_queue.Peek();
                        if (sqi.LastSourceError == 0 && !sqi.IsProcessingComplete)
                        {
                            // Signal the mutex mgr thread to release the mutex.
                            m_SignalMcVrsServerMutex = 0;
                            EventWaitHandle.SignalAndWait(m_McVrsServerMutexEvent, MutexMgrDone);
                        }
                    }
                }
            }
        }
            catch (KBaseException ex)
            {
                resultCode = -1;
                err = new Kerr((Kerr.Codes)ex.Code);
            }
            catch(Exception)
            {
                resultCode = -1;
                err = new Kerr(Kerr.Codes.KER_FAIL);
            }

            return err.Code;
        }

        private void AddElementtoXMLResults(ref string XMLResults, string ElementName, string ElementValue, int side)
        {
            // Insert the element as first child of the page with the given side id
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(XMLResults);
            XmlDeclaration declaration = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            XmlNode mybatchclass, VRS_results_node = doc.DocumentElement;
            doc.InsertBefore(declaration, VRS_results_node);
            string strSide = Convert.ToString(side);
            mybatchclass = VRS_results_node.SelectSingleNode("//VRS_results/page[@id='" + strSide + "']");
            XmlElement iNode = doc.CreateElement(ElementName);
            iNode.InnerText = ElementValue;
            mybatchclass.InsertBefore(iNode, mybatchclass.FirstChild);
            StringWriterWithEncoding sw = new StringWriterWithEncoding(System.Text.Encoding.UTF8);
            doc.Save(sw);
            XMLResults = sw.ToString();
            XMLResults = System.Text.RegularExpressions.Regex.Replace(XMLResults, @"\s+", " ");
            XMLResults = System.Text.RegularExpressions.Regex.Replace(XMLResults, @"\r\n+", "");
            XMLResults = System.Text.RegularExpressions.Regex.Replace(XMLResults, @"> <+", "><");
        }

        /// <summary>
        /// Closes Galtarix VRS image processing resources.
        /// </summary>
        /// <returns>Close result code. A return value of zero indicates that the method call succeeded; a non-zero value indicates failure.</returns>
        public int Close()
        {
            string[] files;
            try
            {
                // clean-up recognition temp folder
                if (!String.IsNullOrEmpty(RecognitionTempFolder))
                {
                    files = Directory.GetFiles(RecognitionTempFolder);
                    for (int i = 0; i < files.Length; i++)
                        File.Delete(files[i]);
                }

                if (Program.g_PipeManager.GetServerCount() <= 0)
                {
                    Application.Exit();
                }
            }
            catch (KBaseException ex)
            {
                return ex.Code;
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Delete all images waiting and in process in the image processing queue.
        /// </summary>
        /// <param name="timeout">Timeout before failure.</param>
        /// <returns>DeleteAll result code. A return value of zero indicates that the method call succeeded; a non-zero value indicates failure.</returns>
        public int DeleteAll(int timeout)
        {
            try
            {
                // Toggle an empty entry to block until it is at the front - and then it must mean that everything inserted prior is guaranteed to have completed.
                var sqi = new SheetQueueItem(null);
                lock (m_queue)
                {
                    m_queue.Enqueue(sqi);
                    while (m_queue.Peek().Sheet != null || m_queue.Peek().LastSourceError != 0)
                    {
                        while (!m_queue.Peek().IsProcessingComplete)
                        {
                            if (!Monitor.Wait(m_queue, timeout*1000))
                                throw new Kerr(Kerr.Codes.KER_TIMEOUT, "DeleteAll failed: null sheet not found in queue");
                        }
                        m_queue.Dequeue();
                    }
                    m_queue.Dequeue();
                    if (((int)this.MultiCoreMode >= (int)MultiCoreMode.MjpegSharedQueue) && m_queue.Count == 0)
                    {
                        m_SignalMcVrsServerMutex = 0;
                        EventWaitHandle.SignalAndWait(m_McVrsServerMutexEvent, MutexMgrDone);
                    }
                    m_SheetSequenceNum = 0;
                }
            }
            catch (KBaseException ex)
            {
                return ex.Code;
            }catch(Exception){
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Resubmit all images in the queue for reprocessing. Sheets queued for processing are cancelled first,
        /// then, while holding a lock on the queue, every completed sheet is put back into the input queue.
        /// </summary>
        /// <param name="timeout">Timeout before failure.</param>
        /// <returns>ResubmitAll result code. A return value of zero indicates that the method call succeeded; a non-zero value indicates failure.</returns>
        public int ResubmitAll(int timeout)
        {
            var Locked = false;
            try
            {
                // Toggle an empty entry to block until it is at the front - and then it must mean that everything inserted prior is guaranteed to have completed.
                var sqi = new SheetQueueItem(null);
                Monitor.Enter(m_queue);
                Locked = true;
                VRS.Instance.CancelSheetsQueuedForProcessing();

                m_queue.Enqueue(sqi);
                while(m_queue.Peek().Sheet != null || m_queue.Peek().LastSourceError != 0)
                {
                    while (!m_queue.Peek().IsProcessingComplete)
                    {
                        if (!Monitor.Wait(m_queue, timeout*1000))
                            throw new Kerr(Kerr.Codes.KER_TIMEOUT, "ResubmitAll failed: null sheet not found in queue");
                    }
                    var sqi2 = m_queue.Dequeue();
                    if (sqi2.Sheet != null)
                        sqi2.IsProcessingComplete = false;
                    m_queue.Enqueue(sqi2);
                    Monitor.Exit(m_queue);
                    Locked = false;
                    if (sqi2.Sheet != null)
                        m_processor.Input.Put(sqi2.Sheet);
                    Monitor.Enter(m_queue);
                    Locked = true;
                }
                m_queue.Dequeue();
                Monitor.Exit(m_queue);
                Locked = false;
            }
            catch (KBaseException ex)
            {
                return ex.Code;
            }
            catch(Exception){
                return -1;
            }
            finally
            {
                if (Locked) Monitor.Exit(m_queue);
            }
            return 0;
        }
        #endregion
    }
}
