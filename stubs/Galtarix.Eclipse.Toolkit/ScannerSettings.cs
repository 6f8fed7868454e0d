/*
 * Stand-in for the imaging toolkit's scanner settings: ScannerSettingsManager holds every setting
 * of a scan as a controller, and CustomizeSettingsForScanner limits them to what the reserved
 * scanner can do. FolderScan names the folder whose image files the stand-in scanner scans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.Toolkit.ScannerSetting;

namespace Galtarix.Eclipse.Toolkit.ScannerSetting
{
    public enum Feeder { Document, Flatbed, ADF = Document }

    public enum Sides
    {
        OneSided,
        TwoSided,

        Single = OneSided,
        Dual = TwoSided,
        TwoSides = TwoSided,
        OneSide = OneSided,
        Front = OneSided,
        Side_1 = OneSided,
        Side_2 = TwoSided,
    }

    public enum FontSize { Font8, Font14, Font18, Font24 }

    public enum TextOrientationIA
    {
        OrientationNormal, Orientation90, Orientation180, Orientation270,
        OrientationTopAndLeft, OrientationLeftAndBottom, OrientationBottomAndRight, OrientationRightAndTop,
    }

    public enum SaveMasterImage { Never, Original }

    public class PaperSizePlusLandscape
    {
        public PaperSizePlusLandscape(PaperSize paperSize, bool landscapeCapable)
        {
            PaperSize = paperSize;
            LandscapeCapable = landscapeCapable;
        }

        public PaperSize PaperSize { get; private set; }

        public bool LandscapeCapable { get; private set; }
    }

    /// <summary>What a scanner can do.</summary>
    public class ScannerCapabilities
    {
        public List<int> Resolutions = new List<int>();
        public List<ColorMode> ColorModes = new List<ColorMode>();
        public List<Feeder> Feeders = new List<Feeder>();
        public bool Duplex;
        public List<PaperSize> PaperSizeCaps = new List<PaperSize>();
        public List<PaperSizePlusLandscape> PaperSizeLandscapeCaps = new List<PaperSizePlusLandscape>();
    }
}

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The folder the stand-in scanner scans. A new one starts with the folder named by the
    /// environment variable ECLIPSE_SCAN_FOLDER, which also stands in while none is set.
    /// </summary>
    /// <summary>The kinds of image file the toolkit reads, as flags.</summary>
    [Flags]
    public enum ImageFileTypes
    {
        None = 0,
        Tiff = 1,
        Pdf = 2,
        Jpeg = 4,
        Bmp = 8,
        Png = 16,
        ImageFilesExpectingExplicitAppType = Tiff | Pdf | Jpeg | Bmp | Png,

        TIF = Tiff,
        PDF = Pdf,
        JPG = Jpeg,
        BMP = Bmp,
        PNG = Png,
    }

    public class FolderScan : ISerialize
    {
        public const string FolderVariable = "ECLIPSE_SCAN_FOLDER";

        /// <summary>The file name patterns of the types, for a file dialog filter ("*.tif;*.tiff").</summary>
        public static string GetFileTypesExtensions(ImageFileTypes types)
        {
            var patterns = new System.Collections.Generic.List<string>();
            if ((types & ImageFileTypes.Tiff) != 0) patterns.AddRange(new[] { "*.tif", "*.tiff" });
            if ((types & ImageFileTypes.Pdf) != 0) patterns.Add("*.pdf");
            if ((types & ImageFileTypes.Jpeg) != 0) patterns.AddRange(new[] { "*.jpg", "*.jpeg" });
            if ((types & ImageFileTypes.Bmp) != 0) patterns.Add("*.bmp");
            if ((types & ImageFileTypes.Png) != 0) patterns.Add("*.png");
            return string.Join(";", patterns.ToArray());
        }

        public FolderScan()
        {
            Folder = Environment.GetEnvironmentVariable(FolderVariable);
        }

        public string Folder { get; set; }

        internal string EffectiveFolder
        {
            get { return string.IsNullOrEmpty(Folder) ? Environment.GetEnvironmentVariable(FolderVariable) : Folder; }
        }

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("Folder", Folder);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            Folder = deserializer.Read<string>("Folder");
        }
    }

    /// <summary>Settings kept for the scanner driver itself.</summary>
    public class ScannerDriverSettings
    {
        public string CurrentImagePath { get; private set; }

        public int SetCurrentImagePath(StringBuilder path)
        {
            CurrentImagePath = path.ToString();
            return 0;
        }
    }

    public class ScannerSettingsManager : ControllerGroupManager
    {
        public ScannerSettingsManager()
        {
            ScannerSettings = new ScannerDriverSettings();
            ScannerCapabilities = new ScannerCapabilities();
            foreach (var property in GetType().GetProperties().Where(p => typeof(Controller).IsAssignableFrom(p.PropertyType)))
            {
                AddController((Controller)property.GetValue(this, null), (s, e) => { });
            }
            Feeder.AddControl(this, (s, e) => LimitSidesToFeeder());
        }

        public ScannerDriverSettings ScannerSettings { get; private set; }

        public ScannerCapabilities ScannerCapabilities { get; private set; }

        public DiscreteSetting<int> ActiveDPI { get; } = new DiscreteSetting<int>(200, 100, 150, 200, 240, 300, 400, 600);
        public DiscreteSetting<int> NonColorDPI { get; } = new DiscreteSetting<int>(200, 100, 150, 200, 240, 300, 400, 600);
        public DiscreteSetting<int> ColorDPI { get; } = new DiscreteSetting<int>(200, 100, 150, 200, 240, 300, 400, 600);
        public DiscreteSetting<ColorMode> OutputColorMode { get; } = new DiscreteSetting<ColorMode>(ColorMode.Bitonal, ColorMode.Bitonal, ColorMode.Grayscale, ColorMode.Color);
        public DiscreteSetting<ColorMode> MasterImageColorMode { get; } = new DiscreteSetting<ColorMode>(ColorMode.Color, ColorMode.Bitonal, ColorMode.Grayscale, ColorMode.Color);
        public Setting<ColorMode> RawColor { get; } = new Setting<ColorMode>(ColorMode.Color);
        public Setting<SaveMasterImage> SaveMasterImage { get; } = new Setting<SaveMasterImage>(ScannerSetting.SaveMasterImage.Never);
        public DiscreteSetting<Feeder> Feeder { get; } = new DiscreteSetting<Feeder>(ScannerSetting.Feeder.Document, ScannerSetting.Feeder.Document, ScannerSetting.Feeder.Flatbed);
        public DiscreteSetting<Sides> Sides { get; } = new DiscreteSetting<Sides>(ScannerSetting.Sides.OneSided, ScannerSetting.Sides.OneSided, ScannerSetting.Sides.TwoSided);
        public ToggleSetting LongPaper { get; } = new ToggleSetting();
        public DiscreteSetting<PaperSize> PaperSize { get; } = new DiscreteSetting<PaperSize>(ScannerSetting.PaperSize.Auto);
        public DiscreteSetting<PaperOrientation> PaperOrientation { get; } = new DiscreteSetting<PaperOrientation>(ScannerSetting.PaperOrientation.Portrait, ScannerSetting.PaperOrientation.Portrait, ScannerSetting.PaperOrientation.Landscape);
        public ToggleSetting BarcodeReading { get; } = new ToggleSetting();
        public FlagsSetting<BarcodeTypeFlags> BarcodeTypes { get; } = new FlagsSetting<BarcodeTypeFlags>(BarcodeTypeFlags.None);
        public ToggleSetting PatchCodeReading { get; } = new ToggleSetting();
        public ButtonController DisplayDriverDialog { get; } = new ButtonController();
        public ButtonController DisplayAdminConsole { get; } = new ButtonController();
        public ToggleSetting VrsProcessing { get; } = new ToggleSetting(true);
        public ButtonController VrsSettings { get; } = new ButtonController();
        public ToggleSetting Annotate { get; } = new ToggleSetting();
        public ToggleSetting Imprinter { get; } = new ToggleSetting();
        public RangeSetting ImprinterCounterStartR { get; } = new RangeSetting(0, 0, 999999999);
        public RangeSetting ImprinterCounterStep { get; } = new RangeSetting(1, 1, 9);
        public RangeSetting ImprinterCounterLengthR { get; } = new RangeSetting(5, 1, 9);
        public DiscreteSetting<FontSize> ImprinterFontSizeR { get; } = new DiscreteSetting<FontSize>(FontSize.Font14, FontSize.Font8, FontSize.Font14, FontSize.Font18, FontSize.Font24);
        public RangeSetting ImprinterLeftOffsetR { get; } = new RangeSetting(0, 0, 8500);
        public RangeSetting ImprinterTopOffsetR { get; } = new RangeSetting(0, 0, 14000);
        public Setting<string> ImprinterPrefix { get; } = new Setting<string>(string.Empty);
        public Setting<int> ImprinterPrefixMaxLength { get; } = new Setting<int>(20);
        public DiscreteSetting<TextOrientationIA> ImprinterTextOrientationR { get; } = new DiscreteSetting<TextOrientationIA>(TextOrientationIA.OrientationNormal);

        /// <summary>Limits the settings to what the scanner can do; a value it can't keep becomes the nearest it can.</summary>
        public void CustomizeSettingsForScanner(ScannerCapabilities caps)
        {
            if (caps == null)
            {
                return;
            }
            Transaction(() =>
            {
                ScannerCapabilities = caps;
                foreach (var dpi in new[] { ActiveDPI, NonColorDPI, ColorDPI })
                {
                    Limit(dpi, caps.Resolutions, caps.Resolutions.OrderBy(r => Math.Abs(r - dpi.Value)).FirstOrDefault());
                }
                Limit(OutputColorMode, caps.ColorModes, caps.ColorModes.FirstOrDefault());
                Limit(Feeder, caps.Feeders, caps.Feeders.FirstOrDefault());
                Limit(PaperSize, caps.PaperSizeCaps, caps.PaperSizeCaps.FirstOrDefault());
                LimitSidesToFeeder();
            });
        }

        private void LimitSidesToFeeder()
        {
            bool duplex = ScannerCapabilities.Duplex || ScannerCapabilities.Feeders.Count == 0;
            var sides = duplex && Feeder.Value == ScannerSetting.Feeder.Document
                ? new List<Sides> { ScannerSetting.Sides.OneSided, ScannerSetting.Sides.TwoSided }
                : new List<Sides> { ScannerSetting.Sides.OneSided };
            Limit(Sides, sides, ScannerSetting.Sides.OneSided);
        }

        private static void Limit<T>(DiscreteSetting<T> setting, List<T> capable, T fallback)
        {
            if (capable.Count == 0)
            {
                return;
            }
            setting.CapableValues = capable.ToList();
            setting.EnabledValues = capable.ToList();
            if (!capable.Contains(setting.Value))
            {
                setting.Value = fallback;
            }
        }
    }
}
