/*
 * Stand-in for the imaging toolkit's scanner access. The scanners are folder scanners: each scans
 * the image files (tif, pdf, bmp, jpg, gif, png) of the folder that FolderScan names, in name
 * order, one sheet a file: the file's first page is the front, and in a two-sided scan its second
 * page (or a blank page) the back. Each page is drawn at the scan resolution and written in the
 * output colour mode (and the master in the raw colour mode when masters are kept) as TIFF in the
 * toolkit's image folder. Scans run on a thread of their own and raise the events a scanner does.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.Eclipse.Toolkit.Workflows;

namespace Galtarix.Eclipse.Toolkit
{
    public enum ScanStatus { Successful, Canceled, NoScanner }

    public class ScannerInfo
    {
        internal ScannerInfo(string name, string description)
        {
            ScannerName = name;
            Description = description;
        }

        public string ScannerName { get; private set; }

        private string Description { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }

    public class ScannerSource
    {
        private static readonly string[] s_Images = { ".tif", ".tiff", ".pdf", ".bmp", ".jpg", ".jpeg", ".gif", ".png" };

        private ScannerSource(ScannerInfo info, ScannerCapabilities caps)
        {
            Info = info;
            ScannerCapabilities = caps;
        }

        private ScannerInfo Info { get; set; }

        public string ScannerName
        {
            get { return Info.ScannerName; }
        }

        public ScannerCapabilities ScannerCapabilities { get; private set; }

        /// <summary>The scanners there are: a duplex one with a flatbed, and a simplex one.</summary>
        public static List<ScannerInfo> FindSources()
        {
            return Sources().Select(s => s.Info).ToList();
        }

        internal static ScannerSource Find(string name)
        {
            return Sources().FirstOrDefault(s => string.IsNullOrEmpty(name) || s.ScannerName == name);
        }

        private static IEnumerable<ScannerSource> Sources()
        {
            var sizes = new List<PaperSize> { PaperSize.Letter, PaperSize.Legal, PaperSize.A4, PaperSize.A5, PaperSize.B5 };
            yield return new ScannerSource(new ScannerInfo("Folder Scanner", "Duplex feeder and flatbed, 100-600 dpi"), new ScannerCapabilities
            {
                Resolutions = { 100, 150, 200, 240, 300, 400, 600 },
                ColorModes = { ColorMode.Bitonal, ColorMode.Grayscale, ColorMode.Color },
                Feeders = { Feeder.Document, Feeder.Flatbed },
                Duplex = true,
                PaperSizeCaps = sizes,
                PaperSizeLandscapeCaps = sizes.Select(s => new PaperSizePlusLandscape(s, s != PaperSize.Legal)).ToList(),
            });
            yield return new ScannerSource(new ScannerInfo("Folder Scanner Simplex", "Simplex feeder, 100-300 dpi"), new ScannerCapabilities
            {
                Resolutions = { 100, 150, 200, 300 },
                ColorModes = { ColorMode.Bitonal, ColorMode.Grayscale, ColorMode.Color },
                Feeders = { Feeder.Document },
                PaperSizeCaps = sizes.Take(4).ToList(),
            });
        }

        internal static List<string> ImageFiles(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return new List<string>();
            }
            return Directory.GetFiles(folder).Where(f => s_Images.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => f, StringComparer.Ordinal).ToList();
        }
    }

    public class ScannerSourceArgs : EventArgs
    {
        public ScannerSourceArgs(ScannerSource source)
        {
            ScannerSource = source;
        }

        public ScannerSource ScannerSource { get; private set; }

        public string ScannerName
        {
            get { return ScannerSource == null ? null : ScannerSource.ScannerName; }
        }
    }

    public class ScanErrorArgs : EventArgs
    {
        public ScanErrorArgs(int kerrCode)
        {
            KerrCode = kerrCode;
            Message = ToolkitManager.StatusToErrorText(kerrCode);
        }

        public int KerrCode { get; private set; }

        public string Message { get; private set; }
    }

    public class SheetAvailableEventArgs : EventArgs
    {
        public SheetAvailableEventArgs(Sheet sheet)
        {
            Sheet = sheet;
        }

        public Sheet Sheet { get; private set; }
    }

    public class ScannersFoundEventArgs : EventArgs
    {
        public ScannersFoundEventArgs(List<ScannerInfo> scanners)
        {
            Scanners = scanners;
        }

        public List<ScannerInfo> Scanners { get; private set; }
    }

    public class ScannerSelectedArgs : EventArgs
    {
        public ScannerSelectedArgs(ScannerInfo scanner)
        {
            Scanner = scanner;
        }

        public ScannerInfo Scanner { get; private set; }
    }

    public class CapabilitiesArgs : EventArgs
    {
        public CapabilitiesArgs(ScannerCapabilities capabilities)
        {
            Capabilities = capabilities;
        }

        public ScannerCapabilities Capabilities { get; private set; }
    }

    public class AutoResolveArgs : EventArgs
    {
        public AutoResolveArgs(AutoResolveItem item)
        {
            Item = item;
        }

        public AutoResolveItem Item { get; private set; }
    }

    /// <summary>A condition the scan stopped on, which the user may ignore (skip the sheet) or not.</summary>
    public class AutoResolveItem
    {
        internal string Condition { get; set; }

        internal string Message { get; set; }

        public bool ShowIgnoreButton { get; internal set; }
    }

    /// <summary>What the scanner selection dialog shows and what the user chose there.</summary>
    public class SelectScannerManager : ControllerGroupManager
    {
        internal SelectScannerManager(string preferredName)
        {
            PreferredName = preferredName;
            foreach (Controller c in new Controller[] { OkButton, CancelButton, RetryButton, StatusLabel, ScannerSelection })
            {
                AddController(c, (s, e) => { });
            }
            OkButton.Pushed += (s, e) => DialogResult = ScannerSelection.Value == null ? DialogResult.None : DialogResult.OK;
            CancelButton.Pushed += (s, e) => DialogResult = DialogResult.Cancel;
            RetryButton.Pushed += (s, e) => Load();
        }

        private string PreferredName { get; set; }

        public Form Form { get; set; }

        public DialogResult DialogResult { get; private set; }

        public ButtonController OkButton { get; } = new ButtonController();
        public ButtonController CancelButton { get; } = new ButtonController();
        public ButtonController RetryButton { get; } = new ButtonController();
        public StringSetting StatusLabel { get; } = new StringSetting(string.Empty);
        public DiscreteSetting<ScannerInfo> ScannerSelection { get; } = new DiscreteSetting<ScannerInfo>();

        /// <summary>Looks for the scanners and selects the preferred one, or the first.</summary>
        public void Load()
        {
            List<ScannerInfo> scanners = ScannerSource.FindSources();
            DoInAction(() =>
            {
                ScannerSelection.CapableValues = scanners;
                ScannerSelection.Value = scanners.FirstOrDefault(s => s.ScannerName == PreferredName) ?? scanners.FirstOrDefault();
                StatusLabel.Value = string.Format("{0} scanner(s) found.", scanners.Count);
                OkButton.Enabled = scanners.Count > 0;
            });
        }
    }

    /// <summary>What the auto-resolve dialog shows, and the user's answer.</summary>
    public class AutoResolveDialogManager : ControllerGroupManager
    {
        internal AutoResolveDialogManager(AutoResolveItem item, bool ignored)
        {
            CurrentAutoResolveItem = item;
            AutoResolveIgnored = ignored;
            foreach (Controller c in new Controller[] { IgnoreButton, CancelButton, MessageLabel, ConditionLabel })
            {
                AddController(c, (s, e) => { });
            }
            MessageLabel.Value = item.Message;
            ConditionLabel.Value = item.Condition;
            IgnoreButton.Pushed += (s, e) => Answer(DialogResult.Ignore);
            CancelButton.Pushed += (s, e) => Answer(DialogResult.Cancel);
        }

        public AutoResolveItem CurrentAutoResolveItem { get; private set; }

        /// <summary>Whether the user has already chosen to ignore this condition for the rest of the batch.</summary>
        public bool AutoResolveIgnored { get; private set; }

        public Form Form { get; set; }

        public DialogResult DialogResult { get; private set; }

        public ButtonController IgnoreButton { get; } = new ButtonController();
        public ButtonController CancelButton { get; } = new ButtonController();
        public StringSetting MessageLabel { get; } = new StringSetting(string.Empty);
        public StringSetting ConditionLabel { get; } = new StringSetting(string.Empty);

        private void Answer(DialogResult result)
        {
            if (DialogResult == DialogResult.None)
            {
                DialogResult = result;
                if (Form != null)
                {
                    Form.DialogResult = result;
                }
            }
        }
    }

    public class ScanManager
    {
        private static int s_Sequence;
        private ScannerSettingsManager m_Settings;
        private volatile bool m_Stop;
        private Thread m_Worker;
        private volatile bool m_Scanning;

        public event EventHandler<AutoResolveArgs> AutoResolveStarted;
        public event EventHandler<AutoResolveArgs> AutoResolveFinished;
        public event EventHandler<ScannerSourceArgs> ScanCompleted;
        public event EventHandler<ScanErrorArgs> ScanError;
        public event EventHandler<SheetAvailableEventArgs> SheetAvailable;
        public event EventHandler FindingScanners;
        public event EventHandler<ScannerSourceArgs> ReserveScannerFailed;
        public event EventHandler<ScannerSourceArgs> ScannerReserved;
        public event EventHandler<CapabilitiesArgs> CapabilitiesChanged;
        public event EventHandler<ScannerSourceArgs> ReservingScanner;
        public event EventHandler<ScannerSourceArgs> ScannerResolved;
        public event EventHandler<ScannerSelectedArgs> ScannerSelected;
        public event EventHandler ScannerSelectionCanceled;
        public event EventHandler<ScannersFoundEventArgs> ScannersFound;
        public event EventHandler<ScannerSourceArgs> ScannerUnreserved;
        public event EventHandler<ScannerSourceArgs> ScanStarted;
        public event EventHandler SelectingScanner;

        private ScanManager()
        {
        }

        public static ScanManager Open()
        {
            if (!ToolkitManager.Initialized)
            {
                throw new InvalidOperationException("The toolkit is not initialized.");
            }
            return new ScanManager();
        }

        /// <summary>Every scanned sheet goes in here, and a null after the last one of a scan.</summary>
        public InputOutput ScanProcessor { get; set; }

        public FolderScan FolderScan { get; set; }

        public string PreferredScannerName { get; set; }

        /// <summary>The reserved scanner, or null.</summary>
        private ScannerSource Scanner { get; set; }

        private bool IsScanning
        {
            get { return m_Scanning; }
        }

        /// <summary>The settings scans use; their driver dialog asks for the folder to scan.</summary>
        public ScannerSettingsManager ScannerSettingsManager
        {
            get { return m_Settings; }
            set
            {
                if (m_Settings != null)
                {
                    m_Settings.DisplayDriverDialog.Pushed -= DisplayDriverDialog;
                }
                m_Settings = value;
                if (m_Settings != null)
                {
                    m_Settings.DisplayDriverDialog.Pushed += DisplayDriverDialog;
                }
            }
        }

        public void Close()
        {
            StopScan();
            if (Scanner != null && !IsScanning)
            {
                ToolkitManager.RaiseEvent(ScannerUnreserved, this, new ScannerSourceArgs(Scanner));
                Scanner = null;
            }
        }

        /// <summary>Shows the selection dialog (or selects silently when there is none) and reserves the choice.</summary>
        public ScanStatus SelectScanner()
        {
            if (ToolkitManager.CreateSelectScannerDialog == null)
            {
                return FindScanner();
            }
            ToolkitManager.RaiseEvent(SelectingScanner, this, EventArgs.Empty);
            var manager = new SelectScannerManager(PreferredScannerName);
            ToolkitManager.OnUiThread(() =>
            {
                using (Form dialog = ToolkitManager.CreateSelectScannerDialog(manager))
                {
                    dialog.ShowDialog(ToolkitManager.CurrentControl);
                }
            });
            ScannerInfo chosen = manager.DialogResult == DialogResult.OK ? manager.ScannerSelection.Value : null;
            if (chosen == null)
            {
                ToolkitManager.RaiseEvent(ScannerSelectionCanceled, this, EventArgs.Empty);
                return ScanStatus.Canceled;
            }
            ToolkitManager.RaiseEvent(ScannerSelected, this, new ScannerSelectedArgs(chosen));
            PreferredScannerName = chosen.ScannerName;
            return Reserve(ScannerSource.Find(chosen.ScannerName));
        }

        /// <summary>Finds and reserves the preferred scanner (the first one when none is preferred).</summary>
        public ScanStatus FindScanner()
        {
            ToolkitManager.RaiseEvent(FindingScanners, this, EventArgs.Empty);
            ToolkitManager.RaiseEvent(ScannersFound, this, new ScannersFoundEventArgs(ScannerSource.FindSources()));
            ScannerSource source = ScannerSource.Find(PreferredScannerName);
            if (source == null)
            {
                return ScanStatus.NoScanner;
            }
            ToolkitManager.RaiseEvent(ScannerResolved, this, new ScannerSourceArgs(source));
            return Reserve(source);
        }

        private ScanStatus Reserve(ScannerSource source)
        {
            if (Scanner != null && Scanner.ScannerName == source.ScannerName)
            {
                return ScanStatus.Successful;
            }
            if (Scanner != null)
            {
                ToolkitManager.RaiseEvent(ScannerUnreserved, this, new ScannerSourceArgs(Scanner));
            }
            ToolkitManager.RaiseEvent(ReservingScanner, this, new ScannerSourceArgs(source));
            Scanner = source;
            ToolkitManager.RaiseEvent(ScannerReserved, this, new ScannerSourceArgs(source));
            ToolkitManager.RaiseEvent(CapabilitiesChanged, this, new CapabilitiesArgs(source.ScannerCapabilities));
            return ScanStatus.Successful;
        }

        public void StartScanBatchSilent()
        {
            Start(true);
        }

        public void StartScanSheetSilent()
        {
            Start(false);
        }

        /// <summary>Ends the scan after the sheet being scanned; it then completes as usual.</summary>
        public void StopScan()
        {
            m_Stop = true;
        }

        private void Start(bool batch)
        {
            if (IsScanning)
            {
                ToolkitManager.RaiseEvent(ScanError, this, new ScanErrorArgs(ToolkitManager.StatusBusy));
                return;
            }
            m_Stop = false;
            m_Scanning = true;
            m_Worker = new Thread(() => Scan(batch)) { IsBackground = true, Name = "Scan" };
            m_Worker.Start();
        }

        private void Scan(bool batch)
        {
            try
            {
                if ((Scanner == null || (!string.IsNullOrEmpty(PreferredScannerName) && Scanner.ScannerName != PreferredScannerName))
                    && FindScanner() != ScanStatus.Successful)
                {
                    Fail(ToolkitManager.StatusNoScanner);
                    return;
                }
                List<string> files = ScannerSource.ImageFiles(FolderScan == null ? null : FolderScan.EffectiveFolder);
                if (files.Count == 0)
                {
                    Fail(ToolkitManager.StatusNoPaper);
                    return;
                }
                ToolkitManager.RaiseEvent(ScanStarted, this, new ScannerSourceArgs(Scanner));
                bool ignoreUnreadable = false;
                int number = 0;
                foreach (string file in batch ? files : files.Take(1))
                {
                    if (m_Stop)
                    {
                        break;
                    }
                    Sheet sheet;
                    try
                    {
                        sheet = ScanSheet(file);
                    }
                    catch (Exception e) when (!(e is ThreadAbortException))
                    {
                        if (ignoreUnreadable || AskToIgnore(file, ref ignoreUnreadable))
                        {
                            continue;
                        }
                        break;
                    }
                    sheet.Number = ++number;
                    ToolkitManager.RaiseEvent(SheetAvailable, this, new SheetAvailableEventArgs(sheet));
                    ScanProcessor?.Input.Put(sheet);
                }
                if (ScanProcessor != null)
                {
                    ScanProcessor.Input.Put(null);
                    ScanProcessor.Flush();
                }
                m_Scanning = false;
                ToolkitManager.RaiseEvent(ScanCompleted, this, new ScannerSourceArgs(Scanner));
            }
            catch (Exception e) when (!(e is ThreadAbortException))
            {
                Trace.WriteLine("Scan failed: " + e);
                Fail(ToolkitManager.StatusScanFailed);
            }
        }

        /// <summary>A scan that fails reports its error, then ends as any scan does.</summary>
        private void Fail(int status)
        {
            m_Scanning = false;
            ToolkitManager.RaiseEvent(ScanError, this, new ScanErrorArgs(status));
            ToolkitManager.RaiseEvent(ScanCompleted, this, new ScannerSourceArgs(Scanner));
        }

        /// <summary>A sheet that can't be read stops the scan until the user ignores it (or all such sheets).</summary>
        private bool AskToIgnore(string file, ref bool ignoreAll)
        {
            if (ToolkitManager.CreateAutoResolveDialog == null)
            {
                return false;
            }
            var item = new AutoResolveItem
            {
                Condition = ToolkitManager.StatusToErrorText(ToolkitManager.StatusUnreadableFile),
                Message = Path.GetFileName(file),
                ShowIgnoreButton = true,
            };
            ToolkitManager.RaiseEvent(AutoResolveStarted, this, new AutoResolveArgs(item));
            var manager = new AutoResolveDialogManager(item, ignoreAll);
            ToolkitManager.OnUiThread(() =>
            {
                using (Form dialog = ToolkitManager.CreateAutoResolveDialog(manager))
                {
                    dialog.ShowDialog(ToolkitManager.CurrentControl);
                }
            });
            ToolkitManager.RaiseEvent(AutoResolveFinished, this, new AutoResolveArgs(item));
            ignoreAll = manager.DialogResult == DialogResult.Ignore;
            return ignoreAll;
        }

        private Sheet ScanSheet(string file)
        {
            var clock = Stopwatch.StartNew();
            ScannerSettingsManager settings = m_Settings ?? new ScannerSettingsManager();
            List<KeyValuePair<Bitmap, ColorMode>> pages = Imaging.ReadPages(file);
            try
            {
                bool duplex = settings.Sides.Value == Sides.TwoSided && settings.Feeder.Value == Feeder.Document;
                int id = Interlocked.Increment(ref s_Sequence);
                var sheet = new Sheet(ScanPage(pages[0].Key, settings, file, id + "F"));
                if (duplex)
                {
                    using (Bitmap back = pages.Count > 1 ? null : Imaging.Blank(pages[0].Key))
                    {
                        sheet.Back = ScanPage(back ?? pages[1].Key, settings, file, id + "B");
                        sheet.Back.TypeOf = Page.Type.Back;
                    }
                }
                sheet.ScanDuration = clock.Elapsed;
                foreach (Page page in sheet.Pages)
                {
                    page.ScannerName = Scanner.ScannerName;
                }
                return sheet;
            }
            finally
            {
                pages.ForEach(p => p.Key.Dispose());
            }
        }

        private static Page ScanPage(Bitmap paper, ScannerSettingsManager settings, string file, string id)
        {
            string folder = ToolkitManager.ImageFolder ?? Path.Combine(Path.GetTempPath(), "Eclipse");
            Directory.CreateDirectory(folder);
            string name = string.Format("Scan_{0}_{1}", Process.GetCurrentProcess().Id, id);
            var page = new Page { InputFilePath = file, InputFilePageCount = 1, InputFilePageNumber = 1 };
            using (Bitmap scanned = Imaging.Resample(paper, settings.ActiveDPI.Value))
            {
                page.OutputImage = Write(scanned, settings.OutputColorMode.Value, Path.Combine(folder, name + ".tif"));
                page.ThumbnailImage = Imaging.WriteThumbnail(scanned, Path.Combine(folder, name + "_T.png"), settings.OutputColorMode.Value);
                if (settings.SaveMasterImage.Value != SaveMasterImage.Never)
                {
                    page.MasterImage = Write(scanned, settings.RawColor.Value, Path.Combine(folder, name + "_M.tif"));
                }
            }
            page.VrsResults = VrsResults.Of(page.OutputImage);
            return page;
        }

        internal static Pages.Image Write(Bitmap scanned, ColorMode mode, string path)
        {
            using (Bitmap page = Imaging.ToColorMode(scanned, mode))
            {
                TiffFile.Write(path, new[] { page }, 8);
            }
            return new Pages.Image(path, mode);
        }

        /// <summary>The stand-in scanner's driver dialog: it asks which folder to scan.</summary>
        private void DisplayDriverDialog(object sender, EventArgs e)
        {
            if (FolderScan == null)
            {
                return;
            }
            ToolkitManager.OnUiThread(() =>
            {
                using (var dialog = new FolderBrowserDialog { Description = "Folder of image files to scan", SelectedPath = FolderScan.EffectiveFolder ?? string.Empty })
                {
                    if (dialog.ShowDialog(ToolkitManager.CurrentControl) == DialogResult.OK)
                    {
                        FolderScan.Folder = dialog.SelectedPath;
                    }
                }
            });
        }
    }
}
